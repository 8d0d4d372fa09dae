namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The lives count of the game has changed.
    /// </summary>
    public class ServerPacketGameLivesChanged : Packet
    {
        public int Lives { get; set; }

        public ServerPacketGameLivesChanged() : base(PacketId.GameLivesChanged)
        {
        }
    }
}
