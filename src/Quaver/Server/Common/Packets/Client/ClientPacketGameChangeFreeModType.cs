using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Changes the free mod type of the game.
    /// </summary>
    public class ClientPacketGameChangeFreeModType : Packet
    {
        public MultiplayerFreeModType FreeModType { get; }

        public ClientPacketGameChangeFreeModType(MultiplayerFreeModType freeModType) : base(PacketId.GameFreeModTypeChanged)
        {
            FreeModType = freeModType;
        }
    }
}
