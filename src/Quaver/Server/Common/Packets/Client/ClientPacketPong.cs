namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Answers a ping with the hashed running processes.
    /// </summary>
    public class ClientPacketPong : Packet
    {
        public string Processes { get; }

        public ClientPacketPong(string processes) : base(PacketId.Pong)
        {
            Processes = processes;
        }
    }
}
