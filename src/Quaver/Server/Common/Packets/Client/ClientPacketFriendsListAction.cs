using Quaver.Server.Common.Enums;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Adds a user to or removes one from the friends list.
    /// </summary>
    public class ClientPacketFriendsListAction : Packet
    {
        public FriendsListAction Action { get; }

        public int UserId { get; }

        public ClientPacketFriendsListAction(FriendsListAction action, int userId) : base(PacketId.FriendsListAction)
        {
            Action = action;
            UserId = userId;
        }
    }
}
