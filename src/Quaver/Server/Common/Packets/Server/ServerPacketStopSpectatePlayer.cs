namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client has stopped spectating a player.
    /// </summary>
    public class ServerPacketStopSpectatePlayer : Packet
    {
        public int UserId { get; set; }

        public ServerPacketStopSpectatePlayer() : base(PacketId.StopSpectatePlayer)
        {
        }
    }
}
