namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A user has the listening party's song.
    /// </summary>
    public class ServerPacketListeningPartyUserHasSong : Packet
    {
        public int UserId { get; set; }

        public ServerPacketListeningPartyUserHasSong() : base(PacketId.ListeningPartyUserHasSong)
        {
        }
    }
}
