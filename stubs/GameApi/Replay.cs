// Stand-in for the game's own API library: a replay and its frames. Not the real library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Quaver.API.Enums;

namespace Quaver.API.Replays
{
    /// <summary>
    ///     The keys held down in a replay frame.
    /// </summary>
    [Flags]
    public enum ReplayKeyPressState
    {
        K1 = 1 << 0,
        K2 = 1 << 1,
        K3 = 1 << 2,
        K4 = 1 << 3,
        K5 = 1 << 4,
        K6 = 1 << 5,
        K7 = 1 << 6
    }

    /// <summary>
    ///     The keys held down at one point in time.
    /// </summary>
    public class ReplayFrame
    {
        public int Time { get; }

        public ReplayKeyPressState Keys { get; }

        public ReplayFrame(int time, ReplayKeyPressState keys)
        {
            Time = time;
            Keys = keys;
        }

        /// <summary>
        ///     The frame as "time|keys", with the keys as a number.
        /// </summary>
        public override string ToString() => $"{Time}|{(int) Keys}";
    }

    /// <summary>
    ///     A recorded play.
    /// </summary>
    public class Replay
    {
        public GameMode Mode { get; set; }

        public string MapMd5 { get; set; }

        public string PlayerName { get; set; }

        public long TimePlayed { get; set; }

        public string ReplayVersion { get; set; }

        public int PauseCount { get; set; }

        public List<ReplayFrame> Frames { get; set; } = new List<ReplayFrame>();

        /// <summary>
        ///     The frames joined by ",", each one line of its own when <paramref name="debug"/> is set.
        /// </summary>
        public string FramesToString(bool debug) => string.Join(debug ? ",\n" : ",", Frames.Select(x => x.ToString()));

        /// <summary>
        ///     The lower-case hex MD5 of the text.
        /// </summary>
        public string GetMd5(string frames) =>
            Convert.ToHexString(MD5.HashData(Encoding.ASCII.GetBytes(frames))).ToLower();
    }
}
