/*
 * Handles a packet confirming that spectating a player has started: the UserId is forwarded to the
 * client and exposed through StartSpectatePlayerEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;

namespace Quaver.Server.Client.Handlers
{
    internal static class StartSpectatePlayerHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketStartSpectatePlayer>();
                client.FireOnStartedSpectatingPlayer(packet.UserId);
            }
            catch (Exception e)
            {
                // A parse failure is printed and swallowed, so no event is raised.
                Console.WriteLine(e);
            }
        }
    }
    public class StartSpectatePlayerEventArgs : EventArgs
    {
        public int UserId { get; }

        public StartSpectatePlayerEventArgs(int userId) => UserId = userId;
    }
}
