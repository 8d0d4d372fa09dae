/*
 * Turns a server left-chat-channel packet into a client event: Handle deserializes the JSON and
 * passes the channel name to the client's firing method, and LeftChatChannelEventArgs carries that
 * name to subscribers.
 */
using Newtonsoft.Json.Linq;
using Quaver.Server.Common.Packets.Server;
using System;
using System.Diagnostics;

namespace Quaver.Server.Client.Handlers
{
    internal static class LeftChatChannelHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerLeftChatChannelPacket>();

                client.FireOnLeftChatChannelEvent(packet.ChannelName);
            }
            catch (Exception e)
            {
                // Any exception from parsing or firing is written to the trace output and
                // swallowed, so a packet that fails to parse raises no event.
                Trace.WriteLine(e);
            }
        }
    }

    public class LeftChatChannelEventArgs : EventArgs
    {
        public string ChannelName { get; }

        public LeftChatChannelEventArgs(string chan) => ChannelName = chan;
    }
}
