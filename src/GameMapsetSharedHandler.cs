using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game mapset shared packet
    /// </summary>
    internal static class GameMapsetSharedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameMapsetShared>();
                // Forwards the shared flag as sent; both true and false come through this one
                // event. Conversion or event errors are printed to the console and dropped.
                client.FireOnGameMapsetSharedEvent(packet.IsShared);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Information about whether the current mapset is being shared
    /// </summary>
    public class GameMapsetSharedEventArgs : EventArgs
    {
        public bool IsShared { get; }

        /// <inheritdoc />
        public GameMapsetSharedEventArgs(bool isShared)
        {
            IsShared = isShared;
        }
    }
}
