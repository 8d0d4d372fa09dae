/*
 * Handles a packet announcing that a spectator left: the deserialized UserId goes to the client's
 * firing method and reaches subscribers through SpectatorLeftEventArgs.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;

namespace Quaver.Server.Client.Handlers
{
    internal static class SpectatorLeftHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketSpectatorLeft>();
                client.FireOnSpectatorLeft(packet.UserId);
            }
            catch (Exception e)
            {
                // Exceptions are printed and swallowed, so a bad packet fires nothing.
                Console.WriteLine(e);
            }
        }
    }
    public class SpectatorLeftEventArgs : EventArgs
    {
        public int UserId { get; }

        public SpectatorLeftEventArgs(int userId) => UserId = userId;
    }
}
