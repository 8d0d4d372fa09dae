namespace Quaver.Server.Common.Objects
{
    /// <summary>
    ///     A user of the server.
    /// </summary>
    public class OnlineUser
    {
        public int Id { get; set; }

        public ulong SteamId { get; set; }

        public string Username { get; set; }

        public string Country { get; set; }
    }
}
