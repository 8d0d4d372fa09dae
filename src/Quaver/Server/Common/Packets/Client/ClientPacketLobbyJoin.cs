namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Joins the multiplayer lobby.
    /// </summary>
    public class ClientPacketLobbyJoin : Packet
    {
        public ClientPacketLobbyJoin() : base(PacketId.LobbyJoin)
        {
        }
    }
}
