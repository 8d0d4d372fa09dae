/*
 * Outgoing packet carrying the game's new ruleset, sent under the game-ruleset-changed packet id
 * with the ruleset stored as given.
 */
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Changes the ruleset of the game.
    /// </summary>
    public class ClientPacketGameChangeRuleset : Packet
    {
        public MultiplayerGameRuleset Ruleset { get; }

        public ClientPacketGameChangeRuleset(MultiplayerGameRuleset ruleset) : base(PacketId.GameRulesetChanged)
        {
            Ruleset = ruleset;
        }
    }
}
