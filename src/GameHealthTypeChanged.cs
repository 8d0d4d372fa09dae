using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the health type changed packet
    /// </summary>
    internal static class GameHealthTypeChanged
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketHealthTypeChanged>();
                // Health type is a raw byte, 0 to 255, passed on unchanged; this code gives its
                // values no meaning. Failures go to the console and skip the event.
                client.FireOnHealthTypeChanged(packet.HealthType);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Containing new info about changing health
    /// </summary>
    public class HealthTypeChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     The type
        /// </summary>
        public byte HealthType { get; }
        
        /// <inheritdoc />
        public HealthTypeChangedEventArgs(byte type) => HealthType = type;
    }
}
