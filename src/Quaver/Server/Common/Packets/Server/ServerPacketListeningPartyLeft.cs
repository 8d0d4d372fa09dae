namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client has left the listening party.
    /// </summary>
    public class ServerPacketListeningPartyLeft : Packet
    {
        public ServerPacketListeningPartyLeft() : base(PacketId.ListeningPartyLeft)
        {
        }
    }
}
