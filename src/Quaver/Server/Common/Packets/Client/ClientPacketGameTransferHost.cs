namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Makes another player the host.
    /// </summary>
    public class ClientPacketGameTransferHost : Packet
    {
        public int UserId { get; }

        public ClientPacketGameTransferHost(int userId) : base(PacketId.GameTransferHost)
        {
            UserId = userId;
        }
    }
}
