namespace Quaver.Server.Common.Packets.Server
{
    /// <summary>
    ///     The long note percentage range of the game has changed.
    /// </summary>
    public class ServerPacketGameLongNotePercentageChanged : Packet
    {
        public byte Minimum { get; set; }

        public byte Maximum { get; set; }

        public ServerPacketGameLongNotePercentageChanged() : base(PacketId.GameLongNotePercentageChanged)
        {
        }
    }
}
