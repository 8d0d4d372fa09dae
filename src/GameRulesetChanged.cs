/*
 * Deserializes the ruleset-changed packet and raises the client's event with the new multiplayer
 * ruleset. Errors are printed to the console and swallowed, so a bad packet leaves listeners
 * unnotified.
 */
using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game ruleset changed packet
    /// </summary>
    internal static class GameRulesetChanged
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameRulesetChanged>();
                client.FireOnGameRulesetChanged(packet.Ruleset);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     When a multiplayer ruleset is changed
    /// </summary>
    public class RulesetChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor; listeners can read it but cannot replace it.
        /// </summary>
        public MultiplayerGameRuleset Ruleset { get; }
        
        /// <inheritdoc />
        public RulesetChangedEventArgs(MultiplayerGameRuleset ruleset)
        {
            Ruleset = ruleset;
        }
    }
}
