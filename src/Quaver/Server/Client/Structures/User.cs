using System.Collections.Generic;
using Quaver.Server.Common.Objects;

namespace Quaver.Server.Client.Structures
{
    /// <summary>
    ///     A user that the client knows of, with their stats by game mode where they were sent.
    /// </summary>
    public class User
    {
        public OnlineUser OnlineUser { get; }

        public Dictionary<byte, UserStats> Stats { get; }

        public User(OnlineUser user) : this(user, new Dictionary<byte, UserStats>())
        {
        }

        public User(OnlineUser user, Dictionary<byte, UserStats> stats)
        {
            OnlineUser = user;
            Stats = stats;
        }
    }
}
