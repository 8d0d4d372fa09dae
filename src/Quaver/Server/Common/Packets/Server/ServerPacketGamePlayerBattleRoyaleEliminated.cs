namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A player has been eliminated from battle royale.
    /// </summary>
    public class ServerPacketGamePlayerBattleRoyaleEliminated : Packet
    {
        public int UserId { get; set; }

        public int Rank { get; set; }

        public ServerPacketGamePlayerBattleRoyaleEliminated() : base(PacketId.GamePlayerBattleRoyaleEliminated)
        {
        }
    }
}
