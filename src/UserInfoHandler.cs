/*
 * Relays information about online users: Handle deserializes the packet and passes its list of
 * OnlineUser objects to the client's firing method, and UserInfoEventArgs carries that list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Objects;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    internal static class UserInfoHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerUserInfoPacket>();
                client.FireOnUserInfoReceivedEvent(packet.Users);
            }
            catch (Exception e)
            {
                // A parse failure is traced and swallowed, so no event is raised.
                Trace.WriteLine(e);
            }
        }
    }

    public class UserInfoEventArgs : EventArgs
    {
        public List<OnlineUser> Users { get; }

        public UserInfoEventArgs(List<OnlineUser> users) => Users = users;
    }
}
