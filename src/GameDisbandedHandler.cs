using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the disbanded event
    /// </summary>
    internal static class GameDisbandedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameDisbanded>();
                // The game id is a string here, while user ids elsewhere are ints. A conversion
                // failure is traced and no disband event is raised.
                client.FireOnGameDisbandedEvent(packet.GameId);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Information about when a game has been disbanded
    /// </summary>
    public class GameDisbandedEventArgs : EventArgs
    {
        /// <summary>
        ///     The id of the match that was disbanded
        /// </summary>
        public string GameId { get; }
        
        /// <inheritdoc />
        public GameDisbandedEventArgs(string gameId)
        {
            GameId = gameId;
        }
    }
}
