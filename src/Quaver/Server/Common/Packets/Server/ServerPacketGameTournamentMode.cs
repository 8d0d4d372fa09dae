namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     Whether the game is in tournament mode.
    /// </summary>
    public class ServerPacketGameTournamentMode : Packet
    {
        public bool TournamentMode { get; set; }

        public ServerPacketGameTournamentMode() : base(PacketId.GameTournamentMode)
        {
        }
    }
}
