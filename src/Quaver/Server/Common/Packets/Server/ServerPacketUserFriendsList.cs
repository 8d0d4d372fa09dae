using System.Collections.Generic;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The user ids on the client's friends list.
    /// </summary>
    public class ServerPacketUserFriendsList : Packet
    {
        public List<int> Friends { get; set; }

        public ServerPacketUserFriendsList() : base(PacketId.UserFriendsList)
        {
        }
    }
}
