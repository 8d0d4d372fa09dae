using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the host selecting map packet
    /// </summary>
    internal static class GameHostSelectingMapHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGameHostSelectingMap>();
                // IsSelecting is forwarded as sent, so both true and false arrive through this one
                // event. Errors go to the console and skip it.
                client.FireOnGameHostSelectingMap(packet.IsSelecting);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }                   
        } 
    }
    
    /// <summary>
    ///     Information about if the host is selecting their map
    /// </summary>
    public class GameHostSelectingMapEventArgs : EventArgs
    {
        public bool IsSelecting { get; }
        
        /// <inheritdoc />
        public GameHostSelectingMapEventArgs(bool isSelecting)
        {
            IsSelecting = isSelecting;
        }
    }
}
