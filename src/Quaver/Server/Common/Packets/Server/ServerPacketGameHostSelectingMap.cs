namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     Whether the host is selecting a map.
    /// </summary>
    public class ServerPacketGameHostSelectingMap : Packet
    {
        public bool IsSelecting { get; set; }

        public ServerPacketGameHostSelectingMap() : base(PacketId.GameHostSelectingMap)
        {
        }
    }
}
