// Stand-in for the game's own API library: the result of a play. Not the real library; it keeps
// the values it is given and computes nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using Quaver.API.Enums;

namespace Quaver.API.Scoring
{
    /// <summary>
    ///     The score, combo, health and judgements of a play.
    /// </summary>
    public class ScoreProcessor
    {
        public bool Failed { get; set; }

        public ModIdentifier Mods { get; set; }

        public int Score { get; set; }

        public double Accuracy { get; set; }

        public int MaxCombo { get; set; }

        public int Combo { get; set; }

        public float Health { get; set; }

        /// <summary>
        ///     The count of each judgement, every one starting at 0.
        /// </summary>
        public Dictionary<Judgement, int> CurrentJudgements { get; } =
            Enum.GetValues<Judgement>().ToDictionary(x => x, x => 0);
    }
}
