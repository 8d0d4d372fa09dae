using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client could not join a multiplayer game.
    /// </summary>
    public class ServerPacketJoinGameFailed : Packet
    {
        public JoinGameFailureReason Reason { get; set; }

        public ServerPacketJoinGameFailed() : base(PacketId.JoinGameFailed)
        {
        }
    }
}
