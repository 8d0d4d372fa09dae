namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Tells the game that the client has finished the song.
    /// </summary>
    public class ClientPacketPlayerFinished : Packet
    {
        public ClientPacketPlayerFinished() : base(PacketId.PlayerFinished)
        {
        }
    }
}
