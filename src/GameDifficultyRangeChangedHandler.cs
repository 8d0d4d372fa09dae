/*
 * Reads a new minimum and maximum difficulty from the packet and passes both to the client's
 * range-changed event. The args class carries the pair read-only.
 */
using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game difficulty range changed packet
    /// </summary>
    internal static class GameDifficultyRangeChangedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameDifficultyRangeChanged>();
                // Both values are forwarded exactly as received; nothing here checks that the
                // minimum is not above the maximum.
                client.FireOnDifficultyRangeChangedEvent(packet.MinimumDifficulty, packet.MaximumDifficulty);
            }
            catch (Exception e)
            {
                // Failures go to the console rather than trace output and are swallowed, so no
                // event fires for that packet.
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Information about a difficulty range being changed
    /// </summary>
    public class DifficultyRangeChangedEventArgs : EventArgs 
    {
        public double MinimumDifficulty { get; }
        
        public double MaximumDifficulty { get; }
        
        /// <inheritdoc />
        public DifficultyRangeChangedEventArgs(double min, double max)
        {
            MinimumDifficulty = min;
            MaximumDifficulty = max;
        }
    }
}
