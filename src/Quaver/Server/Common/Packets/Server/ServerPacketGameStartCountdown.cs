/*
 * Server packet announcing that a game's start countdown has begun, carrying a single long Time
 * value.
 */
namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The countdown has started.
    /// </summary>
    public class ServerPacketGameStartCountdown : Packet
    {
        public long Time { get; set; }

        public ServerPacketGameStartCountdown() : base(PacketId.StartGameCountdown)
        {
        }
    }
}
