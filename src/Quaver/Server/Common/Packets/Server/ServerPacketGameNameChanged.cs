namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The name of the game has changed.
    /// </summary>
    public class ServerPacketGameNameChanged : Packet
    {
        public string Name { get; set; }

        public ServerPacketGameNameChanged() : base(PacketId.GameNameChanged)
        {
        }
    }
}
