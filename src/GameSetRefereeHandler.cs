using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the setting of the game's referee
    /// </summary>
    internal static class GameSetRefereeHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameSetReferee>();
                // Only the referee's user id is forwarded. Errors while converting or raising are
                // printed to the console and the event is skipped.
                client.FireOnGameSetReferee(packet.UserId);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Info about the person set as a referee
    /// </summary>
    public class GameSetRefereeEventArgs : EventArgs
    {
        /// <summary>
        ///     The id of the person who was set as the referee
        /// </summary>
        public int UserId { get; }

        /// <inheritdoc />
        public GameSetRefereeEventArgs(int userId)
        {
            UserId = userId;
        }
    }
}
