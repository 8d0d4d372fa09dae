/*
 * Incoming login answer with the user, a session token, and the user's stats keyed by a byte, all
 * settable for filling after construction.
 */
using System.Collections.Generic;
using Quaver.Server.Common.Objects;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The answer to a successful login.
    /// </summary>
    public class ServerPacketLoginReply : Packet
    {
        public OnlineUser User { get; set; }

        public Dictionary<byte, UserStats> Stats { get; set; }

        public string SessionToken { get; set; }

        public ServerPacketLoginReply() : base(PacketId.LoginReply)
        {
        }
    }
}
