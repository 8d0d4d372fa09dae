namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A player has changed their modifiers.
    /// </summary>
    public class ServerPacketGamePlayerChangeModifiers : Packet
    {
        public int UserId { get; set; }

        public string Modifiers { get; set; }

        public ServerPacketGamePlayerChangeModifiers() : base(PacketId.GamePlayerChangedModifiers)
        {
        }
    }
}
