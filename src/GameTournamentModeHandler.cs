/*
 * Passes the tournament-mode flag from the packet to the client's event. Failures are printed to
 * the console and swallowed, leaving listeners unnotified for that packet.
 */
using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    internal static class GameTournamentModeHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameTournamentMode>();
                client.FireOnGameTournamentMode(packet.TournamentMode);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        } 
    }
    
    /// <summary>
    ///     When a Tournament mode ruleset is changed
    /// </summary>
    public class TournamentModeEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor; true or false exactly as sent in the packet that raised the
        /// event.
        /// </summary>
        public bool TournamentMode { get; }
        
        /// <inheritdoc />
        public TournamentModeEventArgs(bool tournamentMode)
        {
            TournamentMode = tournamentMode;
        }
    }
}
