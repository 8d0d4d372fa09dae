/*
 * Outgoing packet asking the server to create the given multiplayer game, tagged with the
 * create-game packet id.
 */
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Creates a multiplayer game.
    /// </summary>
    public class ClientPacketCreateGame : Packet
    {
        public MultiplayerGame Game { get; }

        public ClientPacketCreateGame(MultiplayerGame game) : base(PacketId.CreateGame)
        {
            Game = game;
        }
    }
}
