/*
 * Handles a packet saying that a player in the current game has the map: the deserialized UserId
 * is forwarded to the client and reaches subscribers through GamePlayerHasMapEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class PlayerHasMapHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGamePlayerHasMap>();
                client.FireOnGamePlayerHasMapEvent(packet.UserId);
            }
            catch (Exception e)
            {
                // Exceptions are traced and swallowed, so a malformed packet raises no event.
                Trace.WriteLine(e);
            }
        }
    }

    public class GamePlayerHasMapEventArgs : EventArgs
    {
        public int UserId { get; }

        public GamePlayerHasMapEventArgs(int id) => UserId = id;
    }
}
