namespace Quaver.Server.Client.Events
{
    /// <summary>
    ///     The states of the connection to the server.
    /// </summary>
    public enum ConnectionStatus
    {
        Connecting,
        Connected,
        Disconnected,
        Reconnecting
    }
}
