using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the player battle royale eliminated packet
    /// </summary>
    internal static class GamePlayerBattleRoyaleEliminatedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGamePlayerBattleRoyaleEliminated>();
                // User id first, rank second; both are ints, so swapping them would compile and
                // misreport who was eliminated. Failures go to trace output and no event is
                // raised.
                client.FireOnPlayerBattleRoyaleEliminated(packet.UserId, packet.Rank);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Event Args for when a player is eliminated from battle royale
    /// </summary>
    public class PlayerBattleRoyaleEliminatedEventArgs : EventArgs
    {
        /// <summary>
        ///     The player who was eliminated
        /// </summary>
        public int UserId { get; }

        /// <summary>
        ///     The rank the player is left off with
        /// </summary>
        public int Rank { get; }
        
        /// <inheritdoc />
        public PlayerBattleRoyaleEliminatedEventArgs(int userId, int rank)
        {
            UserId = userId;
            Rank = rank;
        }
    }
}
