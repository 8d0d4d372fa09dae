using System.Collections.Generic;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The allowed modes of the game have changed.
    /// </summary>
    public class ServerPacketGameAllowedModesChanged : Packet
    {
        public List<byte> Modes { get; set; }

        public ServerPacketGameAllowedModesChanged() : base(PacketId.GameAllowedModesChanged)
        {
        }
    }
}
