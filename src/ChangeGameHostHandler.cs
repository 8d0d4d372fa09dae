/*
 * Turns the JSON of a change-host packet into its typed packet and raises the client's host-change
 * event with the new host's user id. A failure in either step is written to the trace and not
 * rethrown.
 */
using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the change game host packet
    /// </summary>
    internal static class ChangeGameHostHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerPacketChangeGameHost>();
                client.FireOnChangeGameHostEvent(packet.UserId);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }
    }
}
