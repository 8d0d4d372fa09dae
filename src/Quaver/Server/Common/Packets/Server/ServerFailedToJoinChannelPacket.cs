namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client could not join a chat channel.
    /// </summary>
    public class ServerFailedToJoinChannelPacket : Packet
    {
        public string ChannelName { get; set; }

        public ServerFailedToJoinChannelPacket() : base(PacketId.FailJoinChannel)
        {
        }
    }
}
