namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A player is not ready.
    /// </summary>
    public class ServerPacketGamePlayerNotReady : Packet
    {
        public int UserId { get; set; }

        public ServerPacketGamePlayerNotReady() : base(PacketId.GamePlayerNotReady)
        {
        }
    }
}
