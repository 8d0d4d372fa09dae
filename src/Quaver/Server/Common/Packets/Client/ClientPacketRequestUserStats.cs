using System.Collections.Generic;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Asks for the stats of users.
    /// </summary>
    public class ClientPacketRequestUserStats : Packet
    {
        public List<int> UserIds { get; }

        public ClientPacketRequestUserStats(List<int> userIds) : base(PacketId.RequestUserStats)
        {
            UserIds = userIds;
        }
    }
}
