namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The referee of the game has been set.
    /// </summary>
    public class ServerPacketGameSetReferee : Packet
    {
        public int UserId { get; set; }

        public ServerPacketGameSetReferee() : base(PacketId.GameSetReferee)
        {
        }
    }
}
