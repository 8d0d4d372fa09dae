/*
 * Bundles a scoreboard response with the map id and MD5 it belongs to, so subscribers can match
 * the results to the map they requested.
 */
using System;
using Quaver.Server.Client.Structures;

namespace Quaver.Server.Client.Events.Scores
{
    public class RetrievedOnlineScoresEventArgs : EventArgs
    {
        public int Id { get; }

        public string Md5 { get; }

        public ScoreboardResponse Response { get; }

        /// <summary>
        /// The constructor takes the response first, then the id, then the MD5, which is not the
        /// order the properties are declared in.
        /// </summary>
        public RetrievedOnlineScoresEventArgs(ScoreboardResponse response, int id, string md5)
        {
            Response = response;
            Id = id;
            Md5 = md5;
        }
    }
}
