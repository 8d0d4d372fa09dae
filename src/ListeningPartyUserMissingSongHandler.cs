/*
 * Handles a packet saying that a listening-party member lacks the current song: the UserId is
 * deserialized and forwarded to the client, which delivers it through
 * ListeningPartyUserMissingSongEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;

namespace Quaver.Server.Client.Handlers
{
    internal static class ListeningPartyUserMissingSongHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketListeningPartyUserMissingSong>();

                client.FireOnListeningPartyUserMissingSongEvent(packet.UserId);
            }
            catch (Exception e)
            {
                // Errors are printed and swallowed, so a bad packet produces no event.
                Console.WriteLine(e);
            }
        }
    }
    public class ListeningPartyUserMissingSongEventArgs : EventArgs
    {
        public int UserId { get; }

        public ListeningPartyUserMissingSongEventArgs(int userId) => UserId = userId;
    }
}
