using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game lives changed packet
    /// </summary>
    internal static class GameLivesChangedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameLivesChanged>();
                // The lives count is forwarded as an int with no range check here, so zero or
                // negative values reach listeners as sent. Errors go to the console.
                client.FireOnLivesChanged(packet.Lives);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Event Args for when lives are changed
    /// </summary>
    public class LivesChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     The number of lives
        /// </summary>
        public int Lives { get; }
        
        /// <inheritdoc />
        public LivesChangedEventArgs(int lives)
        {
            Lives = lives;
        }
    }
}
