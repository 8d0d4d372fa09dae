using System;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using Quaver.Server.Client.Structures;
using Quaver.Server.Common.Packets;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    /// Builds the local user from the packet's user and stats, stores the session token, and then
    /// reports a successful login.
    /// </summary>
    internal static class LoginReplyHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                // Get the replied login packet from jobject, and convert it to a server packet.
                var packet = data.ToObject<ServerPacketLoginReply>();

                // Create our new user and set their data.
                var self = new User(packet.User, packet.Stats);

                // Update our session token before firing our event.
                client.SessionToken = packet.SessionToken;

                Trace.WriteLine("Session token received.");

                // The token is already stored at this point, so login subscribers can make
                // authenticated calls.
                client.FireOnLoginSuccessEvent(self);
            }
            catch (Exception e)
            {
                // If building the user throws, the token stays unchanged and no success event
                // fires.
                Trace.WriteLine(e);
            }
        }
    }

    public class LoginReplyEventArgs : EventArgs
    {
        public User Self { get; }

        public LoginReplyEventArgs(User user) => Self = user;
    }
}
