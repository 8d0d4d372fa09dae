namespace Quaver.Server.Client.Structures
{
    /// <summary>
    ///     A chat channel, or a user for a private chat.
    /// </summary>
    public class ChatChannel
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
