/*
 * Incoming chat message with settable properties for filling after construction: sender id and
 * name, target, text, and a time as a long.
 */
namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A chat message from another user.
    /// </summary>
    public class ServerChatMessagePacket : Packet
    {
        public int SenderId { get; set; }

        public string SenderName { get; set; }

        public string To { get; set; }

        public string Message { get; set; }

        public long Time { get; set; }

        public ServerChatMessagePacket() : base(PacketId.ChatMessage)
        {
        }
    }
}
