/*
 * Relays a mute end time from the server: Handle forwards the packet's UserId and MuteEndTime to
 * the client, which exposes them through MuteEndTimeEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;

using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class MuteEndTimeHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerMuteEndTimePacket>();
                client.FireOnMuteEndTimeReceivedEvent(packet.UserId, packet.MuteEndTime);
            }
            catch (Exception e)
            {
                // A failed parse is traced and swallowed, so no event is raised.
                Trace.WriteLine(e);
            }
        }
    }

    public class MuteEndTimeEventArgs : EventArgs
    {
        public int UserId { get; }

        /// <summary>
        /// The value is copied from the packet's MuteEndTime without any conversion, so its unit is
        /// whatever the server sends.
        /// </summary>
        public long EndTime { get; }

        public MuteEndTimeEventArgs(int id, long endTime)
        {
            UserId = id;
            EndTime = endTime;
        }
    }
}
