namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A user has joined the listening party.
    /// </summary>
    public class ServerPacketListeningPartyFellowJoined : Packet
    {
        public int UserId { get; set; }

        public ServerPacketListeningPartyFellowJoined() : base(PacketId.ListeningPartyFellowJoined)
        {
        }
    }
}
