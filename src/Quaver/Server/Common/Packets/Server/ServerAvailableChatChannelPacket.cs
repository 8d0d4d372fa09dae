using Quaver.Server.Client.Structures;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A chat channel the client may join.
    /// </summary>
    public class ServerAvailableChatChannelPacket : Packet
    {
        public ChatChannel Channel { get; set; }

        public ServerAvailableChatChannelPacket() : base(PacketId.AvailableChannel)
        {
        }
    }
}
