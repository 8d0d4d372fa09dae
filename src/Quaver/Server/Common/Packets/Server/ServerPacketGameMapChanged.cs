/*
 * Incoming packet with the game's new map: MD5, alternative MD5, map and mapset ids, map string,
 * game mode and difficulty ratings. It shares its packet id with ClientPacketChangeGameMap but has
 * no judgement count.
 */
using System.Collections.Generic;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The map of the game has changed.
    /// </summary>
    public class ServerPacketGameMapChanged : Packet
    {
        public string MapMd5 { get; set; }

        public int MapId { get; set; }

        public int MapsetId { get; set; }

        public string Map { get; set; }

        public byte GameMode { get; set; }

        public double DifficultyRating { get; set; }

        public List<double> AllDifficultyRatings { get; set; }

        public string AlternativeMd5 { get; set; }

        public ServerPacketGameMapChanged() : base(PacketId.GameMapChanged)
        {
        }
    }
}
