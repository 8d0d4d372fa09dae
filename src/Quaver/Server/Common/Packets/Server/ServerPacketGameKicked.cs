namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The client has been kicked from the game.
    /// </summary>
    public class ServerPacketGameKicked : Packet
    {
        public ServerPacketGameKicked() : base(PacketId.KickedFromGame)
        {
        }
    }
}
