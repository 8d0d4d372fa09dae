/*
 * Incoming packet carrying one multiplayer game, whose id, name and tournament flag the
 * MultiplayerGame object holds.
 */
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     Info about a multiplayer game.
    /// </summary>
    public class ServerPacketMultiplayerGameInfo : Packet
    {
        public MultiplayerGame Game { get; set; }

        public ServerPacketMultiplayerGameInfo() : base(PacketId.MultiplayerGameInfo)
        {
        }
    }
}
