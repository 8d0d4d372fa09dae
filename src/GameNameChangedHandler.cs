using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game name changed packet
    /// </summary>
    internal static class GameNameChangedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameNameChanged>();
                // The name is forwarded as a string with no trimming or length check; conversion
                // or event errors are written to the console and the change is not raised.
                client.FireOnGameNameChanged(packet.Name);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Information about the name being changed
    /// </summary>
    public class GameNameChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     The name of the game
        /// </summary>
        public string Name { get; }
        
        /// <inheritdoc />
        public GameNameChangedEventArgs(string name)
        {
            Name = name;
        }
    }
}
