namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Makes another user the host of the listening party.
    /// </summary>
    public class ClientPacketListeningPartyChangeHost : Packet
    {
        public int UserId { get; }

        public ClientPacketListeningPartyChangeHost(int userId) : base(PacketId.ListeningPartyChangeHost)
        {
            UserId = userId;
        }
    }
}
