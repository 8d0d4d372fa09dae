namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Tells the game that the client does not have the map.
    /// </summary>
    public class ClientPacketGamePlayerNoMap : Packet
    {
        public ClientPacketGamePlayerNoMap() : base(PacketId.PlayerNoMap)
        {
        }
    }
}
