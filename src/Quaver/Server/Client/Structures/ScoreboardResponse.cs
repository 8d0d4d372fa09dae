using System.Collections.Generic;

namespace Quaver.Server.Client.Structures
{
    /// <summary>
    ///     The reply of the scoreboard call.
    /// </summary>
    public class ScoreboardResponse
    {
        public int Status { get; set; }

        public List<Score> Scores { get; set; }

        /// <summary>
        ///     A score on the scoreboard.
        /// </summary>
        public class Score
        {
            public int Id { get; set; }

            public int UserId { get; set; }

            public string Username { get; set; }

            public string Country { get; set; }

            public long Mods { get; set; }

            public int TotalScore { get; set; }

            public double Accuracy { get; set; }

            public int MaxCombo { get; set; }
        }
    }
}
