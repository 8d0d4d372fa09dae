namespace Quaver.Server.Common.Enums
{
    /// <summary>
    ///     The kinds of notification the server sends.
    /// </summary>
    public enum ServerNotificationType
    {
        Error,
        Success,
        Info
    }
}
