using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Quaver.Server.Client.Helpers
{
    /// <summary>
    ///     MD5 hashes as lower-case hex.
    /// </summary>
    public static class CryptoHelper
    {
        /// <summary>
        ///     The MD5 of the UTF-8 text; null hashes as the empty string.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string GetStringMd5(string text) => ToHex(MD5.HashData(Encoding.UTF8.GetBytes(text ?? "")));

        /// <summary>
        ///     The MD5 of a file's bytes.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetFileMd5(string path)
        {
            using (var file = File.OpenRead(path))
                return ToHex(MD5.HashData(file));
        }

        private static string ToHex(byte[] hash) => Convert.ToHexString(hash).ToLower();
    }
}
