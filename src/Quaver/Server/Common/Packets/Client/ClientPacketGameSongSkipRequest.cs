namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Asks to skip the intro of the song.
    /// </summary>
    public class ClientPacketGameSongSkipRequest : Packet
    {
        public ClientPacketGameSongSkipRequest() : base(PacketId.GameSongSkipRequest)
        {
        }
    }
}
