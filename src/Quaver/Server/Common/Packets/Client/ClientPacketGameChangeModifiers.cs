/*
 * Outgoing packet with the game's new modifiers as a long and the difficulty rating that goes with
 * them, tagged with the game-change-modifiers id.
 */
namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Changes the modifiers of the game.
    /// </summary>
    public class ClientPacketGameChangeModifiers : Packet
    {
        public long Modifiers { get; }

        public double DifficultyRating { get; }

        public ClientPacketGameChangeModifiers(long modifiers, double difficultyRating) : base(PacketId.GameChangeModifiers)
        {
            Modifiers = modifiers;
            DifficultyRating = difficultyRating;
        }
    }
}
