namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Kicks a player from the game.
    /// </summary>
    public class ClientPacketGameKickPlayer : Packet
    {
        public int UserId { get; }

        public ClientPacketGameKickPlayer(int userId) : base(PacketId.GameKickPlayer)
        {
            UserId = userId;
        }
    }
}
