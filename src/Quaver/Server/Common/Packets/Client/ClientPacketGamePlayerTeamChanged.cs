/*
 * Builds the packet that asks to move the client to a Red or Blue team, sent as JSON by Packet.
 */
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Moves the client to a team.
    /// </summary>
    public class ClientPacketGamePlayerTeamChanged : Packet
    {
        public MultiplayerTeam Team { get; }

        public ClientPacketGamePlayerTeamChanged(MultiplayerTeam team) : base(PacketId.GamePlayerTeamChanged)
        {
            Team = team;
        }
    }
}
