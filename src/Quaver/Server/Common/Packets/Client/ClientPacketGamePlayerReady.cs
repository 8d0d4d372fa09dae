namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Marks the client as ready.
    /// </summary>
    public class ClientPacketGamePlayerReady : Packet
    {
        public ClientPacketGamePlayerReady() : base(PacketId.GamePlayerReady)
        {
        }
    }
}
