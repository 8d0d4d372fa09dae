namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A player has the map.
    /// </summary>
    public class ServerPacketGamePlayerHasMap : Packet
    {
        public int UserId { get; set; }

        public ServerPacketGamePlayerHasMap() : base(PacketId.PlayerHasMap)
        {
        }
    }
}
