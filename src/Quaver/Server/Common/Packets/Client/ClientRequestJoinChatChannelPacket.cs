namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Asks to join a chat channel.
    /// </summary>
    public class ClientRequestJoinChatChannelPacket : Packet
    {
        public string ChannelName { get; }

        public ClientRequestJoinChatChannelPacket(string channelName) : base(PacketId.RequestJoinChatChannel)
        {
            ChannelName = channelName;
        }
    }
}
