namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Tells the listening party that the client does not have the song.
    /// </summary>
    public class ClientPacketListeningPartyUserMissingSong : Packet
    {
        public ClientPacketListeningPartyUserMissingSong() : base(PacketId.ListeningPartyUserMissingSong)
        {
        }
    }
}
