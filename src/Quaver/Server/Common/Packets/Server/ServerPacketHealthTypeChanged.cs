namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The health type of the game has changed.
    /// </summary>
    public class ServerPacketHealthTypeChanged : Packet
    {
        public byte HealthType { get; set; }

        public ServerPacketHealthTypeChanged() : base(PacketId.GameHealthTypeChanged)
        {
        }
    }
}
