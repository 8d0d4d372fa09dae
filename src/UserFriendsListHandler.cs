/*
 * Relays the friends list: Handle passes the packet's list of friend user ids to the client, and
 * UserFriendsListEventArgs exposes that same list to subscribers.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Collections.Generic;

namespace Quaver.Server.Client.Handlers
{
    internal static class UserFriendsListHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketUserFriendsList>();

                client.FireOnUserFriendsListEvent(packet.Friends);
            }
            catch (Exception e)
            {
                // Errors are printed and swallowed, so a malformed packet raises no event.
                Console.WriteLine(e);
            }
        }
    }

    public class UserFriendsListEventArgs : EventArgs
    {
        public List<int> Friends { get; }

        /// <summary>
        /// Friends is the list reference the client passes in, and the class does not copy it.
        /// </summary>
        public UserFriendsListEventArgs(List<int> friends) => Friends = friends;
    }
}
