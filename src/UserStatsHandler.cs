/*
 * Relays user statistics: Handle passes the packet's nested dictionary to the client, and
 * UserStatsEventArgs exposes it as Stats.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Objects;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Collections.Generic;

namespace Quaver.Server.Client.Handlers
{
    internal static class UserStatsHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketUserStats>();

                client.FireOnUserStats(packet.Users);

            }
            catch (Exception e)
            {
                // Errors are printed and swallowed, so no event fires for a bad packet.
                Console.WriteLine(e);
            }
        }
    }
    public class UserStatsEventArgs : EventArgs
    {
        /// <summary>
        /// The outer dictionary is keyed by user id, and the inner one maps a byte key to that
        /// user's UserStats.
        /// </summary>
        public Dictionary<int, Dictionary<byte, UserStats>> Stats { get; }

        public UserStatsEventArgs(Dictionary<int, Dictionary<byte, UserStats>> stats) => Stats = stats;
    }
}
