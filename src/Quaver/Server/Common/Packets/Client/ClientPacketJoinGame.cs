/*
 * Outgoing packet asking to join the given game with a password. Both values are stored as given
 * and are read-only after construction.
 */
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Asks to join a multiplayer game.
    /// </summary>
    public class ClientPacketJoinGame : Packet
    {
        public MultiplayerGame Game { get; }

        public string Password { get; }

        public ClientPacketJoinGame(MultiplayerGame game, string password) : base(PacketId.JoinGame)
        {
            Game = game;
            Password = password;
        }
    }
}
