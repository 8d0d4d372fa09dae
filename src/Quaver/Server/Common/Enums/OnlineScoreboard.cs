namespace Quaver.Server.Common.Enums
{
    /// <summary>
    ///     The online scoreboards of a map.
    /// </summary>
    public enum OnlineScoreboard
    {
        Global,
        Friends,
        All,
        Mods,
        Rate,
        Country
    }
}
