using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the join game packet
    /// </summary>
    internal static class JoinGameHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketJoinGame>();
                // The game id is a string, the same type as the disband event's id. Errors are
                // traced and the join event is not raised.
                client.FireOnGameJoinedEvent(packet.GameId);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }            
        } 
    }
    
    /// <summary>
    ///     Event Args for when we joined a multiplayer game
    /// </summary>
    public class JoinedGameEventArgs : EventArgs
    {
        /// <summary>
        ///     The id of the game we joined
        /// </summary>
        public string GameId { get; }

        /// <inheritdoc />
        public JoinedGameEventArgs(string gameId)
        {
            GameId = gameId;
        }
    }
}
