using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The free mod type of the game has changed.
    /// </summary>
    public class ServerPacketGameFreeModTypeChanged : Packet
    {
        public MultiplayerFreeModType FreeModType { get; set; }

        public ServerPacketGameFreeModTypeChanged() : base(PacketId.GameFreeModTypeChanged)
        {
        }
    }
}
