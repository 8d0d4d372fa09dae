using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using Quaver.Server.Common.Packets.Client;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game map changed packet
    /// </summary>
    internal static class GameMapChangedHandler
    {
        /// <summary>
        /// Any exception while converting or raising is written to trace output, and the map change
        /// is not delivered.
        /// </summary>
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameMapChanged>();
                
                // Argument order must match the args constructor: md5, map id, mapset id, map,
                // mode, rating, all ratings, then the alternative md5 last. Several neighbours
                // share a type, so a swap would still compile.
                client.FireOnGameMapChangedEvent(packet.MapMd5, packet.MapId, packet.MapsetId, packet.Map, packet.GameMode, 
                    packet.DifficultyRating, packet.AllDifficultyRatings, packet.AlternativeMd5);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Information about when the map has been changed
    /// </summary>
    public class GameMapChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     The md5 of the map
        /// </summary>
        public string MapMd5 { get; }

        /// <summary>
        ///     An alternative md5 hash of the map, since more than likely there is a difference between
        ///     the server's md5 and the file's current md5
        /// </summary>
        public string AlternativeMd5 { get;  }
        
        /// <summary>
        ///     The id of the map
        /// </summary>
        public int MapId { get; }
        
        /// <summary>
        ///     The id of the mapset
        /// </summary>
        public int MapsetId { get; }
        
        /// <summary>
        ///     The map path
        /// </summary>
        public string Map { get; }
        
        /// <summary>
        ///     The game mode
        /// </summary>
        public byte GameMode { get; }
        
        /// <summary>
        ///     The difficult rating
        /// </summary>
        public double DifficultyRating { get; }
        
        /// <summary>
        ///     All of the difficulty ratings
        /// </summary>
        public List<double> AllDifficultyRatings { get; }
        
        /// <inheritdoc />
        public GameMapChangedEventArgs(string md5, int mapId, int mapsetId, string map, byte mode, 
            double difficultyRating, List<double> allDifficultyRatings,
            string alternativeMd5)
        {      
            MapMd5 = md5;
            AlternativeMd5 = alternativeMd5;

            MapId = mapId;
            MapsetId = mapsetId;
            Map = map;
            GameMode = mode;
            DifficultyRating = difficultyRating;
            // The ratings list is stored by reference, not copied.
            AllDifficultyRatings = allDifficultyRatings;
        }
    }
}
