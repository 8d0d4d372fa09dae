namespace Quaver.Server.Client.Structures
{
    /// <summary>
    ///     The reply of a score submission.
    /// </summary>
    public class ScoreSubmissionResponse
    {
        public int Status { get; set; }

        public int ScoreId { get; set; }

        /// <summary>
        ///     The score's rank on the map.
        /// </summary>
        public int Rank { get; set; }
    }
}
