namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A user has gone offline.
    /// </summary>
    public class ServerUserDisconnectedPacket : Packet
    {
        public int UserId { get; set; }

        public ServerUserDisconnectedPacket() : base(PacketId.UserDisconnected)
        {
        }
    }
}
