/*
 * Incoming song request with the same fields as the SongRequest object. They sit as settable
 * properties on a packet under the song-request id, so requester, map identity and map details
 * arrive in one message.
 */
namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A song requested over the stream.
    /// </summary>
    public class ServerPacketSongRequest : Packet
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

        public ServerPacketSongRequest() : base(PacketId.SongRequest)
        {
        }
    }
}
