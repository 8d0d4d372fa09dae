/*
 * Handles a packet saying that a player in the current game lacks the map: Handle forwards the
 * UserId to the client's firing method, and PlayerGameNoMapEventArgs carries it.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class PlayerNoMapHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketGamePlayerNoMap>();

                client.FireOnGameNoMapEvent(packet.UserId);
            }
            catch (Exception e)
            {
                // Parse errors are traced and not rethrown, so no event is raised.
                Trace.WriteLine(e);
            }
        }
    }

    public class PlayerGameNoMapEventArgs : EventArgs
    {
        public int UserId { get; }
        public PlayerGameNoMapEventArgs(int id) => UserId = id;
    }
}
