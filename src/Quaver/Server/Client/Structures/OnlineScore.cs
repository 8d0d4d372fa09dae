using Quaver.API.Replays;
using Quaver.API.Scoring;
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Client.Structures
{
    /// <summary>
    ///     A finished play to submit to the server.
    /// </summary>
    public class OnlineScore
    {
        public Replay Replay { get; set; }

        public ScoreProcessor ScoreProcessor { get; set; }

        /// <summary>
        ///     The multiplayer game it was played in, if any.
        /// </summary>
        public MultiplayerGame Game { get; set; }

        /// <summary>
        ///     The md5 of the map played.
        /// </summary>
        public string Md5 { get; set; }

        public long Time { get; set; }

        public float AudioPlaybackRate { get; set; }

        public int ScrollSpeed { get; set; }
    }
}
