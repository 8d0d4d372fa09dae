namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Tells the game that the client has the map.
    /// </summary>
    public class ClientPacketGamePlayerHasMap : Packet
    {
        public ClientPacketGamePlayerHasMap() : base(PacketId.PlayerHasMap)
        {
        }
    }
}
