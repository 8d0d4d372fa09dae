namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A player is ready.
    /// </summary>
    public class ServerPacketGamePlayerReady : Packet
    {
        public int UserId { get; set; }

        public ServerPacketGamePlayerReady() : base(PacketId.GamePlayerReady)
        {
        }
    }
}
