namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Tells the listening party that the client has the song.
    /// </summary>
    public class ClientPacketListeningPartyUserHasSong : Packet
    {
        public ClientPacketListeningPartyUserHasSong() : base(PacketId.ListeningPartyUserHasSong)
        {
        }
    }
}
