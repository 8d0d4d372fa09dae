namespace Quaver.Server.Common.Enums
{
    /// <summary>
    ///     What the player being spectated is doing.
    /// </summary>
    public enum SpectatorClientStatus
    {
        SelectingSong,
        NewSong,
        Playing,
        Paused
    }
}
