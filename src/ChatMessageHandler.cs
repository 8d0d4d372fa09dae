/*
 * Turns a chat packet's JSON into a ChatMessage and hands it to the client's chat-received event.
 * Any failure while converting or while raising the event is written to trace output and
 * swallowed, so a malformed packet drops only that one message.
 */
using System;
using Quaver.Server.Common.Packets.Server;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using Quaver.Server.Client.Structures;

namespace Quaver.Server.Client.Handlers
{
    /// <summary>
    ///     Handles the chat message packet
    /// </summary>
    internal static class ChatMessageHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                // Maps the JSON fields onto the packet type. A failed conversion throws here and
                // lands in the catch below, so no event fires.
                var packet = data.ToObject<ServerChatMessagePacket>();
                
                client.FireOnChatMessageReceivedEvent(new ChatMessage(packet.SenderId, packet.SenderName, packet.To, packet.Message, packet.Time));
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }            
        }
    }
    
    /// <summary>
    ///     Event args containing a received chat message
    /// </summary>
    public class ChatMessageEventArgs : EventArgs
    {
        /// <summary>
        ///     The message
        /// </summary>
        public ChatMessage Message { get; }
        
        /// <inheritdoc />
        public ChatMessageEventArgs(ChatMessage message)
        {
            Message = message;
        }
    }
}
