/*
 * Signals that every player skipped by raising the client's event once the packet deserializes.
 * The event carries no data.
 */
using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class GameAllPlayersSkippedHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                // The packet is deserialized only so that a malformed payload throws before the
                // event fires; its fields are not read.
                var packet = data.ToObject<ServerPacketAllPlayersSkipped>();
                client.FireOnAllPlayersSkippedEvent();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        } 
    }
    
    /// <summary>
    ///     An event that is fired when all players skipped the song
    /// </summary>
    public class AllPlayersSkippedEventArgs : EventArgs
    {
        public AllPlayersSkippedEventArgs() { }
    }
}
