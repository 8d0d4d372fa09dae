/*
 * Relays a server notification: Handle deserializes the packet and passes its type and content to
 * the client's firing method. NotificationEventArgs holds both values for subscribers.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Enums;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    internal class NotificationHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerNotificationPacket>();
                client.FireOnNotificationReceivedEvent(packet.Type, packet.Content);
            }
            catch (Exception e)
            {
                // Parse or firing errors are written to the trace output and swallowed, so a bad
                // packet shows no notification event.
                Trace.WriteLine(e);
            }
        }
    }

    public class NotificationEventArgs : EventArgs
    {
        /// <summary>
        /// Type is a ServerNotificationType enum value taken straight from the packet, and Content
        /// is the raw text, with no formatting applied here.
        /// </summary>
        public ServerNotificationType Type { get; }

        public string Content { get; }

        public NotificationEventArgs(ServerNotificationType type, string content)
        {
            Type = type;
            Content = content;
        }
    }
}
