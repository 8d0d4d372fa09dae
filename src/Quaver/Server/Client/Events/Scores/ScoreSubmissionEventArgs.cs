/*
 * Wraps a ScoreSubmissionResponse so that the result of a score submission can be delivered
 * through an event.
 */
using System;
using Quaver.Server.Client.Structures;

namespace Quaver.Server.Client.Events.Scores
{
    public class ScoreSubmissionEventArgs : EventArgs
    {
        public ScoreSubmissionResponse Response { get; }

        public ScoreSubmissionEventArgs(ScoreSubmissionResponse resp) => Response = resp;
    }
}
