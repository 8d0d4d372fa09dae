using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the all players loaded packet
    /// </summary>
    internal static class AllPlayersLoadedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketAllPlayersLoaded>();
                client.FireOnAllPlayersLoadedEvent();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }
    }

    /// <summary>
    ///     An event that is fired when all players have loaded the map
    /// </summary>
    public class AllPlayersLoadedEventArgs : EventArgs
    {
        public AllPlayersLoadedEventArgs() { }
    }
}
