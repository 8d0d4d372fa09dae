/*
 * Handles a packet announcing that a fellow user left the listening party: the deserialized UserId
 * is forwarded to the client's firing method and reaches subscribers through
 * ListeningPartyFellowLeftEventArgs.
 */
using System;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    internal static class ListeningPartyFellowLeftHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketListeningPartyFellowLeft>();
                client.FireOnListeningPartyFellowLeftEvent(packet.UserId);
            }
            catch (Exception e)
            {
                // Errors are printed to the console and not rethrown, so a bad packet raises no
                // event.
                Console.WriteLine(e);
            }
        }
    }

    public class ListeningPartyFellowLeftEventArgs : EventArgs
    {
        public int UserId { get; }

        public ListeningPartyFellowLeftEventArgs(int userId) => UserId = userId;
    }
}
