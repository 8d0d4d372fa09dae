namespace Quaver.Server.Common.Enums
{
    /// <summary>
    ///     The activities a user can be doing.
    /// </summary>
    public enum ClientStatus
    {
        Idle,
        Selecting,
        Playing,
        Paused,
        Editing,
        InLobby,
        Multiplayer,
        Listening
    }
}
