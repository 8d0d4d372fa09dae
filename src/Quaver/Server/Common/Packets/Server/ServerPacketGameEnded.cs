namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The game has ended.
    /// </summary>
    public class ServerPacketGameEnded : Packet
    {
        public ServerPacketGameEnded() : base(PacketId.GameEnded)
        {
        }
    }
}
