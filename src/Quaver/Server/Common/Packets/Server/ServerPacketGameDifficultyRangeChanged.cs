namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The difficulty range of the game has changed.
    /// </summary>
    public class ServerPacketGameDifficultyRangeChanged : Packet
    {
        public double MinimumDifficulty { get; set; }

        public double MaximumDifficulty { get; set; }

        public ServerPacketGameDifficultyRangeChanged() : base(PacketId.GameDifficultyRangeChanged)
        {
        }
    }
}
