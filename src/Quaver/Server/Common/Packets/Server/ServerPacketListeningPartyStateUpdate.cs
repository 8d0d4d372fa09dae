/*
 * Incoming listening party state with the same fields and packet id as the client's state-update
 * packet. Its properties are settable, so it can be filled field by field from the received data.
 */
using Quaver.Server.Common.Objects.Listening;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The playback state of the listening party.
    /// </summary>
    public class ServerPacketListeningPartyStateUpdate : Packet
    {
        public ListeningPartyAction Action { get; set; }

        public string MapMd5 { get; set; }

        public int MapId { get; set; }

        public long LastActionTime { get; set; }

        public double SongTime { get; set; }

        public bool IsPaused { get; set; }

        public string SongArtist { get; set; }

        public string SongTitle { get; set; }

        public ServerPacketListeningPartyStateUpdate() : base(PacketId.ListeningPartyStateUpdate)
        {
        }
    }
}
