namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A user has joined the game.
    /// </summary>
    public class ServerPacketUserJoinedGame : Packet
    {
        public int UserId { get; set; }

        public ServerPacketUserJoinedGame() : base(PacketId.UserJoinedGame)
        {
        }
    }
}
