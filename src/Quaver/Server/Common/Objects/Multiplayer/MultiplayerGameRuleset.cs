namespace Quaver.Server.Common.Objects.Multiplayer
{
    /// <summary>
    ///     How a multiplayer game is won.
    /// </summary>
    public enum MultiplayerGameRuleset
    {
        Free_For_All,
        Team,
        Battle_Royale
    }
}
