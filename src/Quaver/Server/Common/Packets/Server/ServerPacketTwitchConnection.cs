namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     Whether the user's stream account is linked.
    /// </summary>
    public class ServerPacketTwitchConnection : Packet
    {
        public bool Connected { get; set; }

        public string TwitchUsername { get; set; }

        public ServerPacketTwitchConnection() : base(PacketId.TwitchConnection)
        {
        }
    }
}
