namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The max song length of the game has changed.
    /// </summary>
    public class ServerPacketGameMaxSongLengthChanged : Packet
    {
        public int Seconds { get; set; }

        public ServerPacketGameMaxSongLengthChanged() : base(PacketId.GameMaxSongLengthChanged)
        {
        }
    }
}
