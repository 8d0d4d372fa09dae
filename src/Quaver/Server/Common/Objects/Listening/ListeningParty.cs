using System.Collections.Generic;

namespace Quaver.Server.Common.Objects.Listening
{
    /// <summary>
    ///     A group of users listening to the host's song together.
    /// </summary>
    public class ListeningParty
    {
        public int HostId { get; set; }

        public List<int> ListenerIds { get; set; }
    }
}
