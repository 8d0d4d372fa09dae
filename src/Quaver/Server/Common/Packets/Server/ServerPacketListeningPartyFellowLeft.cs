namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A user has left the listening party.
    /// </summary>
    public class ServerPacketListeningPartyFellowLeft : Packet
    {
        public int UserId { get; set; }

        public ServerPacketListeningPartyFellowLeft() : base(PacketId.ListeningPartyFellowLeft)
        {
        }
    }
}
