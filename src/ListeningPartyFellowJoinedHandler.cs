/*
 * Handles a packet announcing that a fellow user joined the listening party: the JSON is
 * deserialized and its UserId is forwarded to the client, which exposes it through
 * ListeningPartyFellowJoinedEventArgs.
 */
using System;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    internal static class ListeningPartyFellowJoinedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketListeningPartyFellowJoined>();
                client.FireOnListeningPartyFellowJoinedEvent(packet.UserId);
            }
            catch (Exception e)
            {
                // Parse or firing errors are printed and swallowed, so a malformed packet produces
                // no event.
                Console.WriteLine(e);
            }
        }
    }

    public class ListeningPartyFellowJoinedEventArgs : EventArgs
    {
        public int UserId { get; }

        public ListeningPartyFellowJoinedEventArgs(int userId) => UserId = userId;
    }
}
