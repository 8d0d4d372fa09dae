/*
 * Raises the client's game-started event when the start packet arrives; the event carries no data.
 * Failures go to trace output and are swallowed.
 */
using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class GameStartHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                // Deserializing first means a malformed payload throws and skips the event.
                var packet = data.ToObject<ServerPacketGameStart>();
                client.FireOnGameStartedEvent();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        } 
    }
    
    /// <summary>
    ///     An event that is fired when the game is started
    /// </summary>
    public class GameStartedEventArgs : EventArgs
    {
        public GameStartedEventArgs() { }
    }
}
