using System.Collections.Generic;

namespace Quaver.Server.Client.Structures
{
    /// <summary>
    ///     The reply of the chat history call.
    /// </summary>
    public class GetChannelMessageHistoryResponse
    {
        public int Status { get; set; }

        public List<ChatMessage> Messages { get; set; }
    }
}
