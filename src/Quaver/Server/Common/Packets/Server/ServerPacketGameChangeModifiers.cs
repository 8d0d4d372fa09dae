namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The modifiers of the game have changed.
    /// </summary>
    public class ServerPacketGameChangeModifiers : Packet
    {
        public string Modifiers { get; set; }

        public double DifficultyRating { get; set; }

        public ServerPacketGameChangeModifiers() : base(PacketId.GameChangeModifiers)
        {
        }
    }
}
