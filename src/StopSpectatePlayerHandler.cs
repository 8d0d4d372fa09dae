/*
 * Handles a packet confirming that spectating a player has stopped: the UserId is forwarded to the
 * client's firing method and carried by StopSpectatePlayerEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;

namespace Quaver.Server.Client.Handlers
{
    internal static class StopSpectatePlayerHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketStopSpectatePlayer>();
                client.FireOnStoppedSpectatingPlayer(packet.UserId);
            }
            catch (Exception e)
            {
                // Errors are printed and not rethrown, so a bad packet fires no event.
                Console.WriteLine(e);
            }
        }
    }
    public class StopSpectatePlayerEventArgs : EventArgs
    {
        public int UserId { get; }

        public StopSpectatePlayerEventArgs(int userId) => UserId = userId;
    }
}
