/*
 * Handles the join-listening-party packet by forwarding the whole ListeningParty object from the
 * packet, rather than a single field, to the client's firing method.
 */
using System;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Objects.Listening;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    internal static class ListeningPartyJoinedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketListeningPartyJoined>();
                client.FireOnListeningPartyJoinedEvent(packet.Party);
            }
            catch (Exception e)
            {
                // If deserialization throws, no event is raised and the exception only reaches the
                // console.
                Console.WriteLine(e);
            }
        }
    }

    public class JoinedListeningPartyEventArgs : EventArgs
    {
        public ListeningParty Party { get; }
        /// <summary>
        /// Party holds the object that the client passed in, so subscribers read the party state as
        /// deserialized.
        /// </summary>
        public JoinedListeningPartyEventArgs(ListeningParty p) => Party = p;
    }
}
