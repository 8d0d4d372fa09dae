using System.Collections.Generic;
using Quaver.Server.Common.Objects;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     Info about the users the client asked for.
    /// </summary>
    public class ServerUserInfoPacket : Packet
    {
        public List<OnlineUser> Users { get; set; }

        public ServerUserInfoPacket() : base(PacketId.UserInfo)
        {
        }
    }
}
