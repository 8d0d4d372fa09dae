namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Leaves the multiplayer game.
    /// </summary>
    public class ClientPacketLeaveGame : Packet
    {
        public ClientPacketLeaveGame() : base(PacketId.LeaveGame)
        {
        }
    }
}
