namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Kicks a user from the listening party.
    /// </summary>
    public class ClientPacketListeningPartyKickUser : Packet
    {
        public int UserId { get; }

        public ClientPacketListeningPartyKickUser(int userId) : base(PacketId.ListeningPartyKickUser)
        {
            UserId = userId;
        }
    }
}
