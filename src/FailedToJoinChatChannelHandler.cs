using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using Quaver.Server.Client.Structures;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the failed to join chat channel packet
    /// </summary>
    internal static class FailedToJoinChatChannelHandler
    {
        /// <summary>
        /// Reads only the channel name from the packet. A payload that cannot convert, or an
        /// exception from the event call, is written to trace output and no failure event is
        /// raised.
        /// </summary>
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                var packet = data.ToObject<ServerFailedToJoinChannelPacket>();
                client.FireOnFailedToJoinChatChannelEvent(packet.ChannelName);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }                   
        }
    }
    
    /// <summary>
    ///     Event args containing info about the channel we can't join
    /// </summary>
    public class FailedToJoinChatChannelEventArgs : EventArgs
    {
        /// <summary>
        ///     The channel
        /// </summary>
        public string Channel { get; }
        
        /// <inheritdoc />
        public FailedToJoinChatChannelEventArgs(string chan)
        {
            Channel = chan;
        }
    }
}
