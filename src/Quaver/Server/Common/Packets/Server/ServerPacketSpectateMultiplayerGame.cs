namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client is spectating a multiplayer game.
    /// </summary>
    public class ServerPacketSpectateMultiplayerGame : Packet
    {
        public string GameId { get; set; }

        public ServerPacketSpectateMultiplayerGame() : base(PacketId.SpectateMultiplayerGame)
        {
        }
    }
}
