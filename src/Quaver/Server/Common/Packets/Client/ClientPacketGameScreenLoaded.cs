namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Tells the game that the client has loaded the map.
    /// </summary>
    public class ClientPacketGameScreenLoaded : Packet
    {
        public ClientPacketGameScreenLoaded() : base(PacketId.GameScreenLoaded)
        {
        }
    }
}
