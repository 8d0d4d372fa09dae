/*
 * Outgoing packet with only the sender's own modifiers, as a long. Unlike the game-wide packet, it
 * carries no difficulty rating.
 */
namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Changes the client's own modifiers.
    /// </summary>
    public class ClientPacketGamePlayerChangedModifiers : Packet
    {
        public long Modifiers { get; }

        public ClientPacketGamePlayerChangedModifiers(long modifiers) : base(PacketId.GamePlayerChangedModifiers)
        {
            Modifiers = modifiers;
        }
    }
}
