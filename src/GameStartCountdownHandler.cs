using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game start countdown packet
    /// </summary>
    internal static class GameStartCountdownHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameStartCountdown>();
                // The packet's Time becomes TimeStarted, a long whose unit and epoch come from the
                // server; this code does no conversion. Errors are printed and the event skipped.
                client.FireOnGameCountdownStartEvent(packet.Time);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Triggered when the start countdown starts
    /// </summary>
    public class StartCountdownEventArgs : EventArgs
    {
        /// <summary>
        ///     The time which the countdown started
        /// </summary>
        public long TimeStarted { get; }

        /// <inheritdoc />
        public StartCountdownEventArgs(long timeStarted)
        {
            TimeStarted = timeStarted;
        }
    }
}
