/*
 * Plain data object for one song request: who asked, by Twitch name and user id; which map, by id,
 * mapset id and MD5; and the map's artist, title, difficulty name, creator and rating.
 */
namespace Quaver.Server.Common.Objects.Twitch
{
    /// <summary>
    ///     A song requested by a viewer of the user's stream.
    /// </summary>
    public class SongRequest
    {
        public string TwitchUsername { get; set; }

        public int UserId { get; set; }

        public byte Game { get; set; }

        public int MapId { get; set; }

        public int MapsetId { get; set; }

        public string MapMd5 { get; set; }

        public string Artist { get; set; }

        public string Title { get; set; }

        public string DifficultyName { get; set; }

        public string Creator { get; set; }

        public double DifficultyRating { get; set; }
    }
}
