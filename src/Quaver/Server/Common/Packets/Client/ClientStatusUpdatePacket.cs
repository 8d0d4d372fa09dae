using Quaver.Server.Common.Objects;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Tells the server what the client is doing.
    /// </summary>
    public class ClientStatusUpdatePacket : Packet
    {
        public UserClientStatus Status { get; }

        public ClientStatusUpdatePacket(UserClientStatus status) : base(PacketId.StatusUpdate)
        {
            Status = status;
        }
    }
}
