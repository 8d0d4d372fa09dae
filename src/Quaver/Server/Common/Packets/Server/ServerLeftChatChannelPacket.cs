namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client has left a chat channel.
    /// </summary>
    public class ServerLeftChatChannelPacket : Packet
    {
        public string ChannelName { get; set; }

        public ServerLeftChatChannelPacket() : base(PacketId.RequestLeaveChannel)
        {
        }
    }
}
