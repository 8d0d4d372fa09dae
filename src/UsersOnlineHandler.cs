/*
 * Relays the list of online user ids: Handle passes the packet's UserIds to the client, and
 * UsersOnlineEventArgs exposes the list to subscribers.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class UsersOnlineHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerUsersOnlinePacket>();
                client.FireOnUsersOnlineEvent(packet.UserIds);
            }
            catch (Exception e)
            {
                // A parse failure is traced and not rethrown, so no event is raised.
                Trace.WriteLine(e);
            }
        }
    }
    public class UsersOnlineEventArgs : EventArgs
    {
        public List<int> UserIds { get; }

        public UsersOnlineEventArgs(List<int> users) => UserIds = users;
    }
}
