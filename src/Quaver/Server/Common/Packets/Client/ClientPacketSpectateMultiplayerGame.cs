/*
 * Outgoing packet asking to spectate the given game with a password. It has the same shape as the
 * join-game packet and differs only in its packet id.
 */
using Quaver.Server.Common.Objects.Multiplayer;

namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Asks to spectate a multiplayer game.
    /// </summary>
    public class ClientPacketSpectateMultiplayerGame : Packet
    {
        public MultiplayerGame Game { get; }

        public string Password { get; }

        public ClientPacketSpectateMultiplayerGame(MultiplayerGame game, string password) : base(PacketId.SpectateMultiplayerGame)
        {
            Game = game;
            Password = password;
        }
    }
}
