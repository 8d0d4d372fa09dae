namespace Quaver.Server.Common.Objects.Listening
{
    /// <summary>
    ///     What the host of a listening party did.
    /// </summary>
    public enum ListeningPartyAction
    {
        ChangeSong,
        Play,
        Pause,
        Seek
    }
}
