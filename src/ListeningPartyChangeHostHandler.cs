/*
 * Handles a listening-party host-change packet: Handle deserializes the JSON and passes its UserId
 * to the client's firing method, and ListeningPartyChangeHostEventArgs carries that id to
 * subscribers.
 */
using System;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    internal static class ListeningPartyChangeHostHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketListeningPartyChangeHost>();
                client.FireOnListeningPartyChangeHostEvent(packet.UserId);
            }
            catch (Exception e)
            {
                // A packet that fails to deserialize raises no event, and the exception is only
                // printed to the console.
                Console.WriteLine(e);
            }
        }
    }

    public class ListeningPartyChangeHostEventArgs : EventArgs
    {
        public int UserId { get; }

        public ListeningPartyChangeHostEventArgs(int userId) => UserId = userId;
    }
}
