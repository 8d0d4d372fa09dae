using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the player is ready packet
    /// </summary>
    internal static class GamePlayerReadyHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGamePlayerReady>();
                // Only the user id is forwarded; errors are printed to the console and the ready
                // event is skipped.
                client.FireOnPlayerReadyEvent(packet.UserId);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Info about when a user is ready
    /// </summary>
    public class PlayerReadyEventArgs : EventArgs
    {
        /// <summary>
        ///     The id of the user who is ready
        /// </summary>
        public int UserId { get; set; }
        
        /// <inheritdoc />
        public PlayerReadyEventArgs(int id) => UserId = id;
    }
}
