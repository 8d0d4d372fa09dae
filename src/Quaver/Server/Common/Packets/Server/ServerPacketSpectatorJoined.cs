namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A spectator has joined the client.
    /// </summary>
    public class ServerPacketSpectatorJoined : Packet
    {
        public int UserId { get; set; }

        public ServerPacketSpectatorJoined() : base(PacketId.SpectatorClientJoined)
        {
        }
    }
}
