namespace Quaver.Server.Client.Helpers
{
    /// <summary>
    ///     Identifies this build of the client to the server.
    /// </summary>
    public static class ClientHelper
    {
        /// <summary>
        ///     The MD5 of the client assembly.
        /// </summary>
        /// <returns></returns>
        public static string Get() => CryptoHelper.GetFileMd5(typeof(OnlineClient).Assembly.Location);
    }
}
