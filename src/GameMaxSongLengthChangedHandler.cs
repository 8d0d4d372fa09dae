using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game max song length changed packet
    /// </summary>
    internal static class GameMaxSongLengthChangedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameMaxSongLengthChanged>();
                // Length is in whole seconds as an int, e.g. 300 means five minutes; no bounds are
                // checked here. Errors are printed and the event skipped.
                client.FireOnMaxSongLengthChanged(packet.Seconds);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Information about when max song length is changed
    /// </summary>
    public class MaxSongLengthChangedEventArgs : EventArgs
    {
        public int Seconds { get; }
        
        /// <inheritdoc />
        public MaxSongLengthChangedEventArgs(int seconds)
        {
            Seconds = seconds;
        }
    }
}
