/*
 * Outgoing packet with the list of user ids to get info about. The list is kept by reference, not
 * copied.
 */
using System.Collections.Generic;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Asks for info about users.
    /// </summary>
    public class ClientRequestUserInfoPacket : Packet
    {
        public List<int> UserIds { get; }

        public ClientRequestUserInfoPacket(List<int> userIds) : base(PacketId.RequestUserInfo)
        {
            UserIds = userIds;
        }
    }
}
