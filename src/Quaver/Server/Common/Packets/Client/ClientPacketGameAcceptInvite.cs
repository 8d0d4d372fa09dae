namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Accepts an invite to a multiplayer game.
    /// </summary>
    public class ClientPacketGameAcceptInvite : Packet
    {
        public string MatchId { get; }

        public ClientPacketGameAcceptInvite(string matchId) : base(PacketId.AcceptGameInvite)
        {
            MatchId = matchId;
        }
    }
}
