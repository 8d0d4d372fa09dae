namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The game has started.
    /// </summary>
    public class ServerPacketGameStart : Packet
    {
        public ServerPacketGameStart() : base(PacketId.GameStart)
        {
        }
    }
}
