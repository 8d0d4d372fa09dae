using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the game kicked packet
    /// </summary>
    internal static class GameKickedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                // Conversion still runs on the payload, so a malformed one throws, goes to the
                // console, and no kick event is raised.
                var packet = data.ToObject<ServerPacketGameKicked>();
                client.FireOnGameKicked();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Information about when a user is kicked from the lobby
    /// </summary>
    public class KickedEventArgs : EventArgs
    {
        public KickedEventArgs() { }
    }
}
