namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Joins the listening party of a user.
    /// </summary>
    public class ClientPacketJoinListeningParty : Packet
    {
        public int UserId { get; }

        public ClientPacketJoinListeningParty(int userId) : base(PacketId.JoinListeningParty)
        {
            UserId = userId;
        }
    }
}
