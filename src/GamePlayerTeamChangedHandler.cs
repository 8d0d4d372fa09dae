using System;
using Quaver.Server.Common.Packets;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the player team changed packet
    /// </summary>
    internal static class GamePlayerTeamChangedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGamePlayerTeamChanged>();
                // The team is a MultiplayerTeam value taken as sent. Errors in conversion or
                // raising are printed to the console and the change is not delivered to listeners.
                client.FireOnPlayerTeamChanged(packet.UserId, packet.Team);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        } 
    }
    
    /// <summary>
    ///     When a player change teams
    /// </summary>
    public class PlayerTeamChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     The id of the player
        /// </summary>
        public int UserId { get; }

        /// <summary>
        ///     The team they changed to
        /// </summary>
        public MultiplayerTeam Team { get;  }
            
        /// <inheritdoc />
        public PlayerTeamChangedEventArgs(int userId, MultiplayerTeam team)
        {
            UserId = userId;
            Team = team;
        }
    }
}
