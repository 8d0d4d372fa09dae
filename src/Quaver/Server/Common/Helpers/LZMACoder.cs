using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace Quaver.Server.Common.Helpers
{
    /// <summary>
    ///     Compresses data in the LZMA-alone format.
    /// </summary>
    public static class LZMACoder
    {
        /// <summary>
        ///     Compresses the data: the 5 property bytes, its length as 8 little-endian bytes, then
        ///     the LZMA stream.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] Compress(byte[] data)
        {
            var stream = new MemoryStream();
            byte[] properties;

            using (var lzma = new LzmaStream(LzmaEncoderProperties.Default, false, stream))
            {
                lzma.Write(data, 0, data.Length);
                properties = lzma.Properties;
            }

            using (var output = new MemoryStream())
            {
                output.Write(properties, 0, properties.Length);
                output.Write(BitConverter.GetBytes((long) data.Length), 0, 8);
                output.Write(stream.ToArray(), 0, (int) stream.Length);
                return output.ToArray();
            }
        }
    }
}
