using Quaver.Server.Common.Enums;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     Replay frames of the player being spectated, as "time|keys," entries.
    /// </summary>
    public class ServerPacketSpectatorReplayFrames : Packet
    {
        public int UserId { get; set; }

        public SpectatorClientStatus Status { get; set; }

        public double AudioTime { get; set; }

        public string Frames { get; set; }

        public ServerPacketSpectatorReplayFrames() : base(PacketId.SpectatorReplayFrames)
        {
        }
    }
}
