using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game stop countdown packet
    /// </summary>
    internal static class GameStopCountdownHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameStopCountdown>();
                // Payload fields are unused, but conversion still runs, so a malformed payload is
                // printed to the console and no stop event fires.
                client.FireOnGameCountdownStopEvent();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///    TRIGGERED WHEN THE START COUNTDOWN STOPS
    /// </summary>
    public class StopCountdownEventArgs : EventArgs
    {
        /// <inheritdoc />
        public StopCountdownEventArgs() { }
    }
}
