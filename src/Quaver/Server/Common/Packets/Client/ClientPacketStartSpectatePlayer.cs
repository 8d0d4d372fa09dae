/*
 * Outgoing packet naming, by user id, the player to start spectating. The matching stop packet
 * carries no id.
 */
namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Starts spectating a player.
    /// </summary>
    public class ClientPacketStartSpectatePlayer : Packet
    {
        public int UserId { get; }

        public ClientPacketStartSpectatePlayer(int userId) : base(PacketId.StartSpectatePlayer)
        {
            UserId = userId;
        }
    }
}
