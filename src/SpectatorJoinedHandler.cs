/*
 * Handles a packet announcing that a spectator joined: Handle forwards the UserId to the client's
 * firing method, and SpectatorJoinedEventArgs carries it to subscribers.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;

namespace Quaver.Server.Client.Handlers
{
    internal static class SpectatorJoinedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketSpectatorJoined>();

                client.FireOnSpectatorJoined(packet.UserId);
            }
            catch (Exception e)
            {
                // A parse failure is printed and not rethrown, so no event fires.
                Console.WriteLine(e);
            }
        }
    }
    public class SpectatorJoinedEventArgs : EventArgs
    {
        public int UserId { get; }

        public SpectatorJoinedEventArgs(int userId) => UserId = userId;
    }
}
