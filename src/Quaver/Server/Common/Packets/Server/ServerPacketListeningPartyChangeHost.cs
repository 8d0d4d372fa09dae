namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The host of the listening party has changed.
    /// </summary>
    public class ServerPacketListeningPartyChangeHost : Packet
    {
        public int UserId { get; set; }

        public ServerPacketListeningPartyChangeHost() : base(PacketId.ListeningPartyChangeHost)
        {
        }
    }
}
