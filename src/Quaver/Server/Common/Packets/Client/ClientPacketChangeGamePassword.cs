namespace Quaver.Server.Common.Packets.Client
{
    /// <summary>
    ///     Changes the password of the game.
    /// </summary>
    public class ClientPacketChangeGamePassword : Packet
    {
        public string Password { get; }

        public ClientPacketChangeGamePassword(string password) : base(PacketId.GameChangePassword)
        {
            Password = password;
        }
    }
}
