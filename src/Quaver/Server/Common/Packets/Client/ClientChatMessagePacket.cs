namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Sends a chat message to a channel or a user.
    /// </summary>
    public class ClientChatMessagePacket : Packet
    {
        public string To { get; }

        public string Message { get; }

        public ClientChatMessagePacket(string to, string message) : base(PacketId.ChatMessage)
        {
            To = to;
            Message = message;
        }
    }
}
