namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The host of the game has changed.
    /// </summary>
    public class ServerPacketChangeGameHost : Packet
    {
        public int UserId { get; set; }

        public ServerPacketChangeGameHost() : base(PacketId.ChangeGameHost)
        {
        }
    }
}
