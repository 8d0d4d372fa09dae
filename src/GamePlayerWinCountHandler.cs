using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game player win count packet
    /// </summary>
    internal static class GamePlayerWinCountHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGamePlayerWinCount>();
                // User id first, wins second; both are ints, so a swap compiles unnoticed. Errors
                // are printed to the console and no event is raised.
                client.FireOnPlayerWinCount(packet.UserId, packet.Wins);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Event args for when a player's win count increases
    /// </summary>
    public class PlayerWinCountEventArgs : EventArgs
    {
        /// <summary>
        ///     The id of the player 
        /// </summary>
        public int UserId { get; }
        
        /// <summary>
        ///     The number of wins
        /// </summary>
        public int Wins { get; }

        /// <inheritdoc />
        public PlayerWinCountEventArgs(int userId, int wins)
        {
            UserId = userId;
            Wins = wins;
        }
    }
}
