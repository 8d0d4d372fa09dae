using System.Collections.Generic;
using Quaver.Server.Common.Objects;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The stats of users, by user id and game mode.
    /// </summary>
    public class ServerPacketUserStats : Packet
    {
        public Dictionary<int, Dictionary<byte, UserStats>> Users { get; set; }

        public ServerPacketUserStats() : base(PacketId.UserStats)
        {
        }
    }
}
