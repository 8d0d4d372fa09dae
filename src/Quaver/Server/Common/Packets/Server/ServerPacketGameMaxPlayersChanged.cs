namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The max players count of the game has changed.
    /// </summary>
    public class ServerPacketGameMaxPlayersChanged : Packet
    {
        public int Players { get; set; }

        public ServerPacketGameMaxPlayersChanged() : base(PacketId.GameMaxPlayersChanged)
        {
        }
    }
}
