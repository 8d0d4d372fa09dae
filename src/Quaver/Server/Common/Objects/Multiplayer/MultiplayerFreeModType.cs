using System;

namespace Quaver.Server.Common.Objects.Multiplayer
{
    /// <summary>
    ///     Which modifiers each player may choose for themselves.
    /// </summary>
    [Flags]
    public enum MultiplayerFreeModType
    {
        None = 0,
        Regular = 1 << 0,
        Rate = 1 << 1
    }
}
