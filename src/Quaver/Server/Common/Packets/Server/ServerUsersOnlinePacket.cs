using System.Collections.Generic;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The users that are online.
    /// </summary>
    public class ServerUsersOnlinePacket : Packet
    {
        public List<int> UserIds { get; set; }

        public ServerUsersOnlinePacket() : base(PacketId.UsersOnline)
        {
        }
    }
}
