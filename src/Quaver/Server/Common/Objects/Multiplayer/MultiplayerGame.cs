/*
 * Plain data object with settable properties for a game's id, name and tournament flag.
 */
namespace Quaver.Server.Common.Objects.Multiplayer
{
    /// <summary>
    ///     A multiplayer game.
    /// </summary>
    public class MultiplayerGame
    {
        public string GameId { get; set; }

        public string Name { get; set; }

        public bool TournamentMode { get; set; }
    }
}
