namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A user has left the game.
    /// </summary>
    public class ServerPacketUserLeftGame : Packet
    {
        public int UserId { get; set; }

        public ServerPacketUserLeftGame() : base(PacketId.UserLeftGame)
        {
        }
    }
}
