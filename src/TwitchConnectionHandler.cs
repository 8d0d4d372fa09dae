/*
 * Relays the Twitch connection state: Handle passes the packet's connected flag and Twitch
 * username to the client, and TwitchConnectionEventArgs exposes both values.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;

namespace Quaver.Server.Client.Handlers
{
    internal static class TwitchConnectionHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketTwitchConnection>();

                client.FireOnTwitchConnectionEvent(packet.Connected, packet.TwitchUsername);
            }
            catch (Exception e)
            {
                // A packet that fails to parse is printed and produces no event.
                Console.WriteLine(e);
            }
        }
    }

    public class TwitchConnectionEventArgs : EventArgs
    {
        public bool Connected { get; }

        public string TwitchUsername { get; }

        /// <summary>
        /// The flag and the username are stored as received, and nothing here checks whether the
        /// username is set when Connected is false.
        /// </summary>
        public TwitchConnectionEventArgs(bool connected, string twitchUsername)
        {
            Connected = connected;
            TwitchUsername = twitchUsername;
        }
    }
}
