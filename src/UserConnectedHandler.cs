/*
 * Handles a user-connected packet: Handle wraps the packet's user data in a User structure before
 * firing, so subscribers receive a User rather than the raw packet field.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Client.Structures;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class UserConnectedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerUserConnectedPacket>();

                // The User is built from the packet's user data only, unlike the login reply,
                // which also passes stats.
                var user = new User(packet.User);

                client.FireOnUserConnectedEvent(user);
            }
            catch (Exception e)
            {
                // Exceptions from parsing, building the User or firing are traced and swallowed.
                Trace.WriteLine(e);
            }
        }
    }

    public class UserConnectedEventArgs : EventArgs
    {
        public User User { get; }

        public UserConnectedEventArgs(User user) => User = user;
    }
}
