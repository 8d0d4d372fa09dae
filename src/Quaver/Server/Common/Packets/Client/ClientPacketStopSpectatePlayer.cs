/*
 * Outgoing packet with no fields: its packet id alone makes the request.
 */
namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Stops spectating.
    /// </summary>
    public class ClientPacketStopSpectatePlayer : Packet
    {
        public ClientPacketStopSpectatePlayer() : base(PacketId.StopSpectatePlayer)
        {
        }
    }
}
