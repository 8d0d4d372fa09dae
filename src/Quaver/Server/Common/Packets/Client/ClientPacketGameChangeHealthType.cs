namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Changes the health type of the game.
    /// </summary>
    public class ClientPacketGameChangeHealthType : Packet
    {
        public byte HealthType { get; }

        public ClientPacketGameChangeHealthType(byte healthType) : base(PacketId.GameHealthTypeChanged)
        {
            HealthType = healthType;
        }
    }
}
