using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game team win count
    /// </summary>
    internal static class GameTeamWinCountHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameTeamWinCount>();
                // Red wins first, blue second, matching the args constructor; both are ints, so
                // swapped arguments would compile. Errors are printed and the event skipped.
                client.FireOnTeamWinCount(packet.RedTeamWins, packet.BlueTeamWins);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Event Args for when a team's win count is increased
    /// </summary>
    public class TeamWinCountEventArgs : EventArgs
    {
        public int RedTeamWins { get; }
        
        public int BlueTeamWins { get; }
        
        /// <inheritdoc />
        public TeamWinCountEventArgs(int red, int blue)
        {
            RedTeamWins = red;
            BlueTeamWins = blue;
        }
    }
}
