namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client has joined a chat channel.
    /// </summary>
    public class ServerJoinedChatChannelPacket : Packet
    {
        public string ChannelName { get; set; }

        public ServerJoinedChatChannelPacket() : base(PacketId.JoinChannel)
        {
        }
    }
}
