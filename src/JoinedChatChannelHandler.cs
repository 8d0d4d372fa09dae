using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using Quaver.Server.Client.Structures;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the joined chat channel packet
    /// </summary>
    internal static class JoinedChatChannelHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerJoinedChatChannelPacket>();
                // Only the channel name is passed on. Errors during conversion or raising go to
                // trace output, and the join is not reported to listeners.
                client.FireOnJoinedChatChannelEvent(packet.ChannelName);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }            
        }
    }
    
    /// <summary>
    ///     Event args containing the chat channel that was joined
    /// </summary>
    public class JoinedChatChannelEventArgs : EventArgs
    {
        /// <summary>
        ///     The channel
        /// </summary>
        public string Channel { get; }

        
        /// <inheritdoc />
        public JoinedChatChannelEventArgs(string channel)
        {
            Channel = channel;
        }
    }
}
