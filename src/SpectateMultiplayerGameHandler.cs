/*
 * Handles a packet telling the client to spectate a multiplayer game: the game id, which is a
 * string, is forwarded to the client and exposed through SpectateMultiplayerGameEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;

namespace Quaver.Server.Client.Handlers
{
    internal static class SpectateMultiplayerGameHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketSpectateMultiplayerGame>();

                client.FireOnSpectateMultiplayerGame(packet.GameId);
            }
            catch (Exception e)
            {
                // Errors are printed and swallowed, so no event is raised for a bad packet.
                Console.WriteLine(e);
            }
        }
    }
    public class SpectateMultiplayerGameEventArgs : EventArgs
    {
        public string GameId { get; }

        public SpectateMultiplayerGameEventArgs(string id) => GameId = id;
    }
}
