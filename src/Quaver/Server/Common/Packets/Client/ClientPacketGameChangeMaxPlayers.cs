namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Changes the max players count of the game.
    /// </summary>
    public class ClientPacketGameChangeMaxPlayers : Packet
    {
        public int MaxPlayers { get; }

        public ClientPacketGameChangeMaxPlayers(int maxPlayers) : base(PacketId.GameMaxPlayersChanged)
        {
            MaxPlayers = maxPlayers;
        }
    }
}
