namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A player does not have the map.
    /// </summary>
    public class ServerPacketGamePlayerNoMap : Packet
    {
        public int UserId { get; set; }

        public ServerPacketGamePlayerNoMap() : base(PacketId.PlayerNoMap)
        {
        }
    }
}
