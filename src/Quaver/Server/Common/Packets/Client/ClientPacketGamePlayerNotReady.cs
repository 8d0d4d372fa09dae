namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Marks the client as not ready.
    /// </summary>
    public class ClientPacketGamePlayerNotReady : Packet
    {
        public ClientPacketGamePlayerNotReady() : base(PacketId.GamePlayerNotReady)
        {
        }
    }
}
