namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Starts the countdown of the game.
    /// </summary>
    public class ClientPacketGameStartCountdown : Packet
    {
        public ClientPacketGameStartCountdown() : base(PacketId.StartGameCountdown)
        {
        }
    }
}
