using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The ruleset of the game has changed.
    /// </summary>
    public class ServerPacketGameRulesetChanged : Packet
    {
        public MultiplayerGameRuleset Ruleset { get; set; }

        public ServerPacketGameRulesetChanged() : base(PacketId.GameRulesetChanged)
        {
        }
    }
}
