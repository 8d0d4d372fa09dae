/*
 * Reacts to a listening-party-left packet by firing the client's left event, which carries no
 * data, so ListeningPartyLeftEventArgs has no members.
 */
using System;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    internal static class ListeningPartyLeftHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketListeningPartyLeft>();
                client.FireOnListeningPartyLeftEvent();
            }
            catch (Exception e)
            {
                // A parse failure skips the event, and the exception is only printed.
                Console.WriteLine(e);
            }
        }
    }

    public class ListeningPartyLeftEventArgs : EventArgs
    {
    }
}
