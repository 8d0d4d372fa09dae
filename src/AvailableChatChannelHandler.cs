using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using Quaver.Server.Client.Structures;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the available chat channel packet
    /// </summary>
    internal static class AvailableChatChannelHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerAvailableChatChannelPacket>();
                client.FireOnAvailableChatChannelEvent(packet.Channel);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }
    }

    /// <summary>
    ///     Event args containing a chat channel we can join
    /// </summary>
    public class AvailableChatChannelEventArgs : EventArgs
    {
        /// <summary>
        ///     The channel
        /// </summary>
        public ChatChannel Channel { get; }

        /// <inheritdoc />
        public AvailableChatChannelEventArgs(ChatChannel channel)
        {
            Channel = channel;
        }
    }
}
