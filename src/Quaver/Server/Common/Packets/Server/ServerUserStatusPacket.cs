using System.Collections.Generic;
using Quaver.Server.Common.Objects;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The statuses of users, by user id.
    /// </summary>
    public class ServerUserStatusPacket : Packet
    {
        public Dictionary<int, UserClientStatus> UserStatuses { get; set; }

        public ServerUserStatusPacket() : base(PacketId.UserStatus)
        {
        }
    }
}
