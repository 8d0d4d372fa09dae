using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the change modifiers packet
    /// </summary>
    internal static class GameChangeModifiersHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameChangeModifiers>();
                // Modifiers arrive as a string and are parsed to a 64-bit value, e.g. "1024"
                // becomes 1024L. Null, non-numeric or out-of-range text throws, is traced, and no
                // event fires.
                client.FireOnModifiersChanged(long.Parse(packet.Modifiers), packet.DifficultyRating);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     When our modifiers are changed
    /// </summary>
    public class ChangeModifiersEventArgs : EventArgs
    {
        /// <summary>
        ///     The modifiers
        /// </summary>
        public long Modifiers { get; }
        
        /// <summary>
        ///     The difficulty rating changed from changing modifers
        /// </summary>
        public double DifficultyRating { get; }
        
        /// <inheritdoc />
        public ChangeModifiersEventArgs(long mods, double diff)
        {
            Modifiers = mods;
            DifficultyRating = diff;
        }
    }
}
