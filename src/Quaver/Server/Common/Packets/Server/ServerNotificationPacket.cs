/*
 * Incoming notification with a type and text content. Its properties are settable so it can be
 * filled after construction.
 */
using Quaver.Server.Common.Enums;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A notification for the user.
    /// </summary>
    public class ServerNotificationPacket : Packet
    {
        public ServerNotificationType Type { get; set; }

        public string Content { get; set; }

        public ServerNotificationPacket() : base(PacketId.Notification)
        {
        }
    }
}
