using System;
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the max players changed packet
    /// </summary>
    internal static class GameMaxPlayersChangedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameMaxPlayersChanged>();
                // The packet's Players field becomes MaxPlayers on the args; no bounds are
                // checked, so zero or negative counts pass through. Errors go to the console.
                client.FireOnMaxPlayersChanged(packet.Players);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Event Args for when max players are changed
    /// </summary>
    public class MaxPlayersChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     The number of players
        /// </summary>
        public int MaxPlayers { get; }
        
        /// <inheritdoc />
        public MaxPlayersChangedEventArgs(int maxPlayers)
        {
            MaxPlayers = maxPlayers;
        }
    }
}
