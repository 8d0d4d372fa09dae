/*
 * Relays user client statuses: Handle deserializes the packet and passes its dictionary from user
 * id to UserClientStatus to the client's firing method, and UserStatusEventArgs carries the
 * dictionary to subscribers.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Objects;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class UserStatusHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerUserStatusPacket>();
                client.FireOnUserStatusReceivedEvent(packet.UserStatuses);
            }
            catch (Exception e)
            {
                // Exceptions are traced and swallowed, so a malformed packet raises no event.
                Trace.WriteLine(e);
            }
        }
    }
    public class UserStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Statuses is the dictionary received from the client, keyed by user id with one status
        /// per user.
        /// </summary>
        public Dictionary<int, UserClientStatus> Statuses { get; }

        public UserStatusEventArgs(Dictionary<int, UserClientStatus> statuses) => Statuses = statuses;
    }
}
