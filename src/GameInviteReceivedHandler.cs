using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game multiplayer invite
    /// </summary>
    internal static class GameInviteHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameInvite>();
                // Match id and sender are both strings, and the args constructor takes match id
                // first; swapping them would still compile. Errors are printed and no invite event
                // fires.
                client.FireOnGameInvite(packet.MatchId, packet.Sender);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        } 
    }
    
    /// <summary>
    ///     Containing info about the match invite we received
    /// </summary>
    public class GameInviteEventArgs : EventArgs
    {
        /// <summary>
        ///     The id of the match we received
        /// </summary>
        public string MatchId { get; set; }
        
        /// <summary>
        ///     The username of the person who sent the invite
        /// </summary>
        public string Sender { get; set; }
        
        /// <inheritdoc />
        public GameInviteEventArgs(string matchId, string sender)
        {
            MatchId = matchId;
            Sender = sender;
        }
    }
}
