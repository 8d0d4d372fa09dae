/*
 * Handles a packet saying that a listening-party member has the current song: Handle forwards the
 * packet's UserId to the client, which delivers it through ListeningPartyUserHasSongEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;

namespace Quaver.Server.Client.Handlers
{
    internal static class ListeningPartyUserHasSongHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketListeningPartyUserHasSong>();

                client.FireOnListeningPartyUserHasSongEvent(packet.UserId);
            }
            catch (Exception e)
            {
                // Deserialization or firing errors are printed and swallowed, so a malformed
                // packet raises no event.
                Console.WriteLine(e);
            }
        }
    }
    public class ListeningPartyUserHasSongEventArgs : EventArgs
    {
        public int UserId { get; }

        public ListeningPartyUserHasSongEventArgs(int userId) => UserId = userId;
    }
}
