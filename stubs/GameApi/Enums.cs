// Stand-in for the game's own API library: the enums the client names. Not the real library.
using System;

namespace Quaver.API.Enums
{
    /// <summary>
    ///     The key modes a map is played in.
    /// </summary>
    public enum GameMode
    {
        Keys4 = 1,
        Keys7 = 2
    }

    /// <summary>
    ///     The judgements a hit can get, best first.
    /// </summary>
    public enum Judgement
    {
        Marv,
        Perf,
        Great,
        Good,
        Okay,
        Miss
    }

    /// <summary>
    ///     The modifiers of a play, as flags.
    /// </summary>
    [Flags]
    public enum ModIdentifier : long
    {
        None = 0,
        Mirror = 1 << 0
    }
}
