using Quaver.Server.Common.Objects.Listening;

namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client has joined a listening party.
    /// </summary>
    public class ServerPacketListeningPartyJoined : Packet
    {
        public ListeningParty Party { get; set; }

        public ServerPacketListeningPartyJoined() : base(PacketId.ListeningPartyJoined)
        {
        }
    }
}
