namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     An invite to a multiplayer game.
    /// </summary>
    public class ServerPacketGameInvite : Packet
    {
        public string MatchId { get; set; }

        public string Sender { get; set; }

        public ServerPacketGameInvite() : base(PacketId.GameInvite)
        {
        }
    }
}
