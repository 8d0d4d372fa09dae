namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Stops the countdown of the game.
    /// </summary>
    public class ClientPacketGameStopCountdown : Packet
    {
        public ClientPacketGameStopCountdown() : base(PacketId.StopGameCountdown)
        {
        }
    }
}
