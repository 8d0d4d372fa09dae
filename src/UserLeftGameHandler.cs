/*
 * Handles a packet saying that a user left the current game: the UserId goes to the client's
 * firing method and reaches subscribers through UserLeftGameEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class UserLeftGameHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketUserLeftGame>();
                client.FireOnUserLeftGameEvent(packet.UserId);
            }
            catch (Exception e)
            {
                // A parse failure is traced and swallowed, with no event.
                Trace.WriteLine(e);
            }
        }
    }

    public class UserLeftGameEventArgs : EventArgs
    {
        public int UserId { get; }

        public UserLeftGameEventArgs(int id) => UserId = id;
    }
}
