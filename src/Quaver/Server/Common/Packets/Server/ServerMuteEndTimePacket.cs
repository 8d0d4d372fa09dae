namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     When a user's mute ends.
    /// </summary>
    public class ServerMuteEndTimePacket : Packet
    {
        public int UserId { get; set; }

        public long MuteEndTime { get; set; }

        public ServerMuteEndTimePacket() : base(PacketId.MuteEndTime)
        {
        }
    }
}
