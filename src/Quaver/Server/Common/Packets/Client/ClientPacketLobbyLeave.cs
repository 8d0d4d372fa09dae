namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Leaves the multiplayer lobby.
    /// </summary>
    public class ClientPacketLobbyLeave : Packet
    {
        public ClientPacketLobbyLeave() : base(PacketId.LobbyLeave)
        {
        }
    }
}
