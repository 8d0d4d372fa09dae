namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client has joined a multiplayer game.
    /// </summary>
    public class ServerPacketJoinGame : Packet
    {
        public string GameId { get; set; }

        public ServerPacketJoinGame() : base(PacketId.JoinGame)
        {
        }
    }
}
