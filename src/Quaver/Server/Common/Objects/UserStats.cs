namespace Quaver.Server.Common.Objects
{
    /// <summary>
    ///     The stats of a user in one game mode.
    /// </summary>
    public class UserStats
    {
        public int Rank { get; set; }

        public long TotalScore { get; set; }

        public double OverallAccuracy { get; set; }

        public int PlayCount { get; set; }
    }
}
