namespace Quaver.Server.Common.Objects.Multiplayer
{
    /// <summary>
    ///     How health works in a multiplayer game.
    /// </summary>
    public enum MultiplayerHealthType
    {
        Manual_Regeneration,
        Lives
    }
}
