namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Turns host rotation on or off.
    /// </summary>
    public class ClientPacketGameChangeAutoHostRotation : Packet
    {
        public bool HostRotation { get; }

        public ClientPacketGameChangeAutoHostRotation(bool hostRotation) : base(PacketId.GameHostRotationChanged)
        {
            HostRotation = hostRotation;
        }
    }
}
