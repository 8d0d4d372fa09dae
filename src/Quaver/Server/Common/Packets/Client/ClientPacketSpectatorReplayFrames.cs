/*
 * Bundles spectator status, audio time and a frames string into one packet; Packet.ToString writes
 * each as JSON beside the id.
 */
using Quaver.Server.Common.Enums;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Sends replay frames to the client's spectators, as "time|keys," entries.
    /// </summary>
    public class ClientPacketSpectatorReplayFrames : Packet
    {
        public SpectatorClientStatus Status { get; }

        public double AudioTime { get; }

        /// <summary>
        /// Passed through unchecked; the caller must build the entries itself.
        /// </summary>
        public string Frames { get; }

        public ClientPacketSpectatorReplayFrames(SpectatorClientStatus status, double audioTime, string frames) : base(PacketId.SpectatorReplayFrames)
        {
            Status = status;
            AudioTime = audioTime;
            Frames = frames;
        }
    }
}
