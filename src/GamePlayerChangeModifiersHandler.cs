using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the player change modifiers packet
    /// </summary>
    internal static class GamePlayerChangeModifiersHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGamePlayerChangeModifiers>();
                // Modifiers come as a string and are parsed to long, e.g. "64" gives 64L. Null,
                // non-numeric or out-of-range text throws, is printed, and the player's change is
                // dropped.
                client.FireOnPlayerModifiersChanged(packet.UserId, long.Parse(packet.Modifiers));
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     When a player's modifiers change
    /// </summary>
    public class PlayerChangedModifiersEventArgs : EventArgs
    {
        /// <summary>
        ///     The id of the player
        /// </summary>
        public int UserId { get; set; }
        
        /// <summary>
        ///     The modifiers they changed to
        /// </summary>
        public long Modifiers { get; set; }
        
        /// <inheritdoc />
        public PlayerChangedModifiersEventArgs(int userId, long mods)
        {
            UserId = userId;
            Modifiers = mods;
        }
    }
}
