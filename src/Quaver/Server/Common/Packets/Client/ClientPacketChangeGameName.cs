namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Changes the name of the game.
    /// </summary>
    public class ClientPacketChangeGameName : Packet
    {
        public string Name { get; }

        public ClientPacketChangeGameName(string name) : base(PacketId.GameNameChanged)
        {
            Name = name;
        }
    }
}
