/*
 * Immutable snapshot of what a user is doing. The constructor sets every value once and the
 * properties have only getters, so a new status means a new instance.
 */
using Quaver.Server.Common.Enums;

namespace Quaver.Server.Common.Objects
{
    /// <summary>
    ///     What a user is doing, and on which map.
    /// </summary>
    public class UserClientStatus
    {
        public ClientStatus Status { get; }

        public int MapId { get; }

        public string MapMd5 { get; }

        public byte GameMode { get; }

        public string Content { get; }

        public long Mods { get; }

        public UserClientStatus(ClientStatus status, int mapId, string mapMd5, byte gameMode, string content, long mods)
        {
            Status = status;
            MapId = mapId;
            MapMd5 = mapMd5;
            GameMode = gameMode;
            Content = content;
            Mods = mods;
        }
    }
}
