/*
 * Handles a user-disconnected packet: the deserialized UserId is forwarded to the client's firing
 * method and carried by UserDisconnectedEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class UserDisconnectedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerUserDisconnectedPacket>();
                client.FireOnUserDisconnectedEvent(packet.UserId);
            }
            catch (Exception e)
            {
                // A parse failure is traced and not rethrown, so no event fires.
                Trace.WriteLine(e);
            }
        }
    }

    public class UserDisconnectedEventArgs : EventArgs
    {
        public int UserId { get; }

        public UserDisconnectedEventArgs(int userId) => UserId = userId;
    }
}
