namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Marks whether the host is selecting a map.
    /// </summary>
    public class ClientPacketGameHostSelectingMap : Packet
    {
        public bool IsSelecting { get; }

        public ClientPacketGameHostSelectingMap(bool isSelecting) : base(PacketId.GameHostSelectingMap)
        {
            IsSelecting = isSelecting;
        }
    }
}
