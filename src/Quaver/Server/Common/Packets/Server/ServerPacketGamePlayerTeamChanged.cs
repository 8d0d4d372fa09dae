/*
 * Incoming packet saying which user id is now on which team, the same pair of values the client's
 * move-other-player packet sends.
 */
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     A player has changed teams.
    /// </summary>
    public class ServerPacketGamePlayerTeamChanged : Packet
    {
        public int UserId { get; set; }

        public MultiplayerTeam Team { get; set; }

        public ServerPacketGamePlayerTeamChanged() : base(PacketId.GamePlayerTeamChanged)
        {
        }
    }
}
