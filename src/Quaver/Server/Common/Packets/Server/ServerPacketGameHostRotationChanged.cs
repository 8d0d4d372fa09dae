namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The host rotation of the game has changed.
    /// </summary>
    public class ServerPacketGameHostRotationChanged : Packet
    {
        public bool HostRotation { get; set; }

        public ServerPacketGameHostRotationChanged() : base(PacketId.GameHostRotationChanged)
        {
        }
    }
}
