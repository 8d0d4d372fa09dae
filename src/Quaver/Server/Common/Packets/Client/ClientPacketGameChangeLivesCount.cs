namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Changes the lives count of the game.
    /// </summary>
    public class ClientPacketGameChangeLivesCount : Packet
    {
        public int Lives { get; }

        public ClientPacketGameChangeLivesCount(int lives) : base(PacketId.GameLivesChanged)
        {
            Lives = lives;
        }
    }
}
