// Stand-in for the game's own API library: a map, written as text. Not the real library.
using System.Text;
using Quaver.API.Enums;

namespace Quaver.API.Maps
{
    /// <summary>
    ///     A map.
    /// </summary>
    public class Qua
    {
        public string Title { get; set; }

        public string Artist { get; set; }

        public string Creator { get; set; }

        public string DifficultyName { get; set; }

        public GameMode Mode { get; set; }

        /// <summary>
        ///     The map as text, one "Key: value" line per field.
        /// </summary>
        public string Serialize()
        {
            var text = new StringBuilder();
            text.AppendLine($"Mode: {Mode}");
            text.AppendLine($"Title: {Title}");
            text.AppendLine($"Artist: {Artist}");
            text.AppendLine($"Creator: {Creator}");
            text.AppendLine($"DifficultyName: {DifficultyName}");
            return text.ToString();
        }
    }
}
