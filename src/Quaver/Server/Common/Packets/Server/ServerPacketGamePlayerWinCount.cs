namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The win count of a player.
    /// </summary>
    public class ServerPacketGamePlayerWinCount : Packet
    {
        public int UserId { get; set; }

        public int Wins { get; set; }

        public ServerPacketGamePlayerWinCount() : base(PacketId.GamePlayerWinCount)
        {
        }
    }
}
