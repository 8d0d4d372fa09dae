/*
 * Outgoing packet naming another player by user id and the team to move them to. Unlike the
 * server's team-changed packet, its values are fixed at construction.
 */
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Moves another player to a team.
    /// </summary>
    public class ClientPacketGameChangeOtherPlayerTeam : Packet
    {
        public int UserId { get; }

        public MultiplayerTeam Team { get; }

        public ClientPacketGameChangeOtherPlayerTeam(int userId, MultiplayerTeam team) : base(PacketId.GameChangeOtherPlayerTeam)
        {
            UserId = userId;
            Team = team;
        }
    }
}
