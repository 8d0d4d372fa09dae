namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A user does not have the listening party's song.
    /// </summary>
    public class ServerPacketListeningPartyUserMissingSong : Packet
    {
        public int UserId { get; set; }

        public ServerPacketListeningPartyUserMissingSong() : base(PacketId.ListeningPartyUserMissingSong)
        {
        }
    }
}
