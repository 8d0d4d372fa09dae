namespace Quaver.Server.Common.Objects.Multiplayer
{
    /// <summary>
    ///     Why a multiplayer game could not be joined.
    /// </summary>
    public enum JoinGameFailureReason
    {
        Password,
        Full,
        MatchNoExists,
        AlreadyInMatch
    }
}
