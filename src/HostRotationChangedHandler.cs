using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game host rotation changed packet
    /// </summary>
    internal static class GameHostRotationChanged
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameHostRotationChanged>();
                // Passes the on/off flag through; a payload that cannot convert throws, is printed
                // to the console, and the event is not raised.
                client.FireOnGameHostRotationChanged(packet.HostRotation);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Whether host rotation was changed
    /// </summary>
    public class HostRotationChangedEventArgs : EventArgs
    {
        
        /// <summary>
        ///     Whether host rotation is enabled
        /// </summary>
        public bool HostRotation { get; set; }
        
        /// <inheritdoc />
        public HostRotationChangedEventArgs(bool hostRotation)
        {
            // The setter is public, so the flag can be changed after the args are built.
            HostRotation = hostRotation;
        }
        
    }
}
