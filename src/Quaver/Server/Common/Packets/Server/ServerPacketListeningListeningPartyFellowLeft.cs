namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A user has left the listening party.
    /// </summary>
    public class ServerPacketListeningListeningPartyFellowLeft : Packet
    {
        public int UserId { get; set; }

        public ServerPacketListeningListeningPartyFellowLeft() : base(PacketId.ListeningPartyFellowLeft)
        {
        }
    }
}
