/*
 * Raises the client's game-ended event when the end packet arrives. Errors in deserializing or in
 * event listeners are printed to the console and swallowed.
 */
using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    internal static class GameEndedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                // Deserialized only so a malformed payload is rejected before the event; no field
                // is used.
                var packet = data.ToObject<ServerPacketGameEnded>();
                client.FireOnGameEndedEvent();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        } 
    }
    
    /// <summary>
    ///     An event that is fired when the game is ended
    /// </summary>
    public class GameEndedEventArgs : EventArgs
    {
        public GameEndedEventArgs() { }
    }
}
