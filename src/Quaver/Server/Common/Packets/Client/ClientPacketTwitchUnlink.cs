namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Unlinks the user's stream account.
    /// </summary>
    public class ClientPacketTwitchUnlink : Packet
    {
        public ClientPacketTwitchUnlink() : base(PacketId.TwitchUnlink)
        {
        }
    }
}
