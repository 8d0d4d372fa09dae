namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The countdown has stopped.
    /// </summary>
    public class ServerPacketGameStopCountdown : Packet
    {
        public ServerPacketGameStopCountdown() : base(PacketId.StopGameCountdown)
        {
        }
    }
}
