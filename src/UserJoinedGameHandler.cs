/*
 * Handles a packet saying that a user joined the current game: the deserialized UserId is
 * forwarded to the client and carried by UserJoinedGameEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class UserJoinedGameHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketUserJoinedGame>();
                client.FireOnUserJoinedGameEvent(packet.UserId);
            }
            catch (Exception e)
            {
                // Exceptions are traced and not rethrown, so a bad packet fires nothing.
                Trace.WriteLine(e);
            }
        }
    }

    public class UserJoinedGameEventArgs : EventArgs
    {
        public int UserId { get; }

        public UserJoinedGameEventArgs(int id) => UserId = id;
    }
}
