using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the player not ready packet
    /// </summary>
    internal static class GamePlayerNotReadyHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGamePlayerNotReady>();
                // Only the user id is forwarded. Errors during conversion or raising are printed
                // to the console and the not-ready event is skipped.
                client.FireOnPlayerNotReadyEvent(packet.UserId);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Args for when the user is not ready
    /// </summary>
    public class PlayerNotReadyEventArgs : EventArgs
    {
        /// <summary>
        ///     The id of the user
        /// </summary>
        public int UserId { get; }

        /// <inheritdoc />
        public PlayerNotReadyEventArgs(int id) => UserId = id;
    }
}
