namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A multiplayer game has been disbanded.
    /// </summary>
    public class ServerPacketGameDisbanded : Packet
    {
        public string GameId { get; set; }

        public ServerPacketGameDisbanded() : base(PacketId.DisbandGame)
        {
        }
    }
}
