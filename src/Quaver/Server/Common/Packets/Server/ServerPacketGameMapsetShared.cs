namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     Whether the host shares the game's mapset.
    /// </summary>
    public class ServerPacketGameMapsetShared : Packet
    {
        public bool IsShared { get; set; }

        public ServerPacketGameMapsetShared() : base(PacketId.GameMapsetShared)
        {
        }
    }
}
