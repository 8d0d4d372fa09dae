namespace Quaver.Server.Common.Objects.Multiplayer
{
    /// <summary>
    ///     The teams of a team game.
    /// </summary>
    public enum MultiplayerTeam
    {
        Red,
        Blue
    }
}
