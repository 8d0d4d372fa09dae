/*
 * Relays multiplayer game information: Handle deserializes the packet and passes its whole
 * MultiplayerGame object to the client's firing method, and MultiplayerGameInfoEventArgs carries
 * that object to subscribers.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Objects.Multiplayer;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class MultiplayerGameInfoHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketMultiplayerGameInfo>();

                client.FireOnMultiplayerGameInfoEvent(packet.Game);
            }
            catch (Exception e)
            {
                // Exceptions are written to the trace output and not rethrown, so a packet that
                // fails to parse fires nothing.
                Trace.WriteLine(e);
            }
        }
    }

    public class MultiplayerGameInfoEventArgs : EventArgs
    {
        public MultiplayerGame Game { get; }
        public MultiplayerGameInfoEventArgs(MultiplayerGame game) => Game = game;
    }
}
