namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Asks to leave a chat channel.
    /// </summary>
    public class ClientPacketRequestLeaveChatChannel : Packet
    {
        public string ChannelName { get; }

        public ClientPacketRequestLeaveChatChannel(string channelName) : base(PacketId.RequestLeaveChatChannel)
        {
            ChannelName = channelName;
        }
    }
}
