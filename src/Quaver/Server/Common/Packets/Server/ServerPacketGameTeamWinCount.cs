namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The win counts of the teams.
    /// </summary>
    public class ServerPacketGameTeamWinCount : Packet
    {
        public int RedTeamWins { get; set; }

        public int BlueTeamWins { get; set; }

        public ServerPacketGameTeamWinCount() : base(PacketId.GameTeamWinCount)
        {
        }
    }
}
