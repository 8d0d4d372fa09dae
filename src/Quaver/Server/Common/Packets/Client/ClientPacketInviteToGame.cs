namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Invites a user to the multiplayer game.
    /// </summary>
    public class ClientPacketInviteToGame : Packet
    {
        public int UserId { get; }

        public ClientPacketInviteToGame(int userId) : base(PacketId.InviteToGame)
        {
            UserId = userId;
        }
    }
}
