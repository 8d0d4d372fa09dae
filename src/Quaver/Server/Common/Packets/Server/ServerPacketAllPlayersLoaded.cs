namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     Every player has loaded the map.
    /// </summary>
    public class ServerPacketAllPlayersLoaded : Packet
    {
        public ServerPacketAllPlayersLoaded() : base(PacketId.AllPlayersLoaded)
        {
        }
    }
}
