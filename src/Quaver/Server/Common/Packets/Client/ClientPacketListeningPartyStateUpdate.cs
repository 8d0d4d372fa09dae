/*
 * Outgoing packet with the listening party's playback state: the action taken, the map by MD5 and
 * id, the time of the last action, the song position, whether playback is paused, and the song's
 * artist and title. It mirrors ServerPacketListeningPartyStateUpdate field for field and shares
 * its packet id, but its values are set only through the constructor.
 */
using Quaver.Server.Common.Objects.Listening;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Updates the playback state of the listening party.
    /// </summary>
    public class ClientPacketListeningPartyStateUpdate : Packet
    {
        public ListeningPartyAction Action { get; }

        public string MapMd5 { get; }

        public int MapId { get; }

        public long LastActionTime { get; }

        public double SongTime { get; }

        public bool IsPaused { get; }

        public string SongArtist { get; }

        public string SongTitle { get; }

        public ClientPacketListeningPartyStateUpdate(ListeningPartyAction action, string mapMd5, int mapId, long lastActionTime, double songTime, bool isPaused, string songArtist, string songTitle) : base(PacketId.ListeningPartyStateUpdate)
        {
            Action = action;
            MapMd5 = mapMd5;
            MapId = mapId;
            LastActionTime = lastActionTime;
            SongTime = songTime;
            IsPaused = isPaused;
            SongArtist = songArtist;
            SongTitle = songTitle;
        }
    }
}
