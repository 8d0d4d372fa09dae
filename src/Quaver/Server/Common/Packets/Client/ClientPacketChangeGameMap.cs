/*
 * Outgoing packet that tells the server which map the multiplayer game should use. The constructor
 * passes the game-map-changed id to the base Packet and copies each argument into a read-only
 * property. It shares that id with ServerPacketGameMapChanged, which has the same fields except
 * JudgementCount.
 */
using System.Collections.Generic;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Changes the map of the multiplayer game.
    /// </summary>
    public class ClientPacketChangeGameMap : Packet
    {
        public string MapMd5 { get; }

        public int MapId { get; }

        public int MapsetId { get; }

        public string Map { get; }

        public byte GameMode { get; }

        public double DifficultyRating { get; }

        /// <summary>
        /// The list is kept by reference, not copied, so changes the caller makes after
        /// construction show in the packet.
        /// </summary>
        public List<double> AllDifficultyRatings { get; }

        public int JudgementCount { get; }

        public string AlternativeMd5 { get; }

        public ClientPacketChangeGameMap(string md5, int mapId, int mapsetId, string map, byte mode, double difficultyRating, List<double> allDifficultyRatings, int judgementCount, string alternativeMd5) : base(PacketId.GameMapChanged)
        {
            MapMd5 = md5;
            MapId = mapId;
            MapsetId = mapsetId;
            Map = map;
            GameMode = mode;
            DifficultyRating = difficultyRating;
            AllDifficultyRatings = allDifficultyRatings;
            JudgementCount = judgementCount;
            AlternativeMd5 = alternativeMd5;
        }
    }
}
