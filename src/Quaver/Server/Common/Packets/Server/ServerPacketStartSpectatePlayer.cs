namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client has started spectating a player.
    /// </summary>
    public class ServerPacketStartSpectatePlayer : Packet
    {
        public int UserId { get; set; }

        public ServerPacketStartSpectatePlayer() : base(PacketId.StartSpectatePlayer)
        {
        }
    }
}
