using System.Collections.Generic;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Sends the client's judgements of the game.
    /// </summary>
    public class ClientPacketGameJudgements : Packet
    {
        public List<byte> Judgements { get; }

        public ClientPacketGameJudgements(List<byte> judgements) : base(PacketId.GameJudgements)
        {
            Judgements = judgements;
        }
    }
}
