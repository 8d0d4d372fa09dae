namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A spectator has left the client.
    /// </summary>
    public class ServerPacketSpectatorLeft : Packet
    {
        public int UserId { get; set; }

        public ServerPacketSpectatorLeft() : base(PacketId.SpectatorClientLeft)
        {
        }
    }
}
