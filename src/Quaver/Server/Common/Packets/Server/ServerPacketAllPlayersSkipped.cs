namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     Every player has asked to skip the intro.
    /// </summary>
    public class ServerPacketAllPlayersSkipped : Packet
    {
        public ServerPacketAllPlayersSkipped() : base(PacketId.GameAllPlayersSkipped)
        {
        }
    }
}
