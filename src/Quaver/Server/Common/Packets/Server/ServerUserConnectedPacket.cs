using Quaver.Server.Common.Objects;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A user has come online.
    /// </summary>
    public class ServerUserConnectedPacket : Packet
    {
        public OnlineUser User { get; set; }

        public ServerUserConnectedPacket() : base(PacketId.UserConnected)
        {
        }
    }
}
