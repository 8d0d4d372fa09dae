using System.Collections.Generic;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Asks for the statuses of users.
    /// </summary>
    public class ClientRequestUserStatusPacket : Packet
    {
        public List<int> UserIds { get; }

        public ClientRequestUserStatusPacket(List<int> userIds) : base(PacketId.RequestUserStatus)
        {
            UserIds = userIds;
        }
    }
}
