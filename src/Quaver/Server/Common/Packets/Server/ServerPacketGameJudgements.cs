/*
 * Incoming packet with one player's user id and that player's judgements as a list of bytes.
 */
using System.Collections.Generic;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The judgements of a player.
    /// </summary>
    public class ServerPacketGameJudgements : Packet
    {
        public int UserId { get; set; }

        public List<byte> Judgements { get; set; }

        public ServerPacketGameJudgements() : base(PacketId.GameJudgements)
        {
        }
    }
}
