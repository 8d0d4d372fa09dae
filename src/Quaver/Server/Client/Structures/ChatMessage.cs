namespace Quaver.Server.Client.Structures
{
    /// <summary>
    ///     A chat message sent to a channel or a user.
    /// </summary>
    public class ChatMessage
    {
        public int SenderId { get; }

        public string SenderName { get; }

        /// <summary>
        ///     The channel, or the user for a private message.
        /// </summary>
        public string To { get; }

        public string Message { get; }

        public long Time { get; }

        public ChatMessage(int senderId, string senderName, string to, string message, long time)
        {
            SenderId = senderId;
            SenderName = senderName;
            To = to;
            Message = message;
            Time = time;
        }
    }
}
