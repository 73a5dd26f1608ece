/*
 * Makes 16-byte device keys from a new Guid, and turns keys into uppercase hex without dashes and
 * back.
 */
using System;
using Google.Protobuf;

namespace org.ElvoMex.Tools
{
    // Device keys: 16 bytes, written as hex without separators.
    public static class KeyGenUtils
    {
        public static byte[] GenerateKey() => Guid.NewGuid().ToByteArray();

        /// <summary>
        /// BitConverter gives "0A-FF"; removing dashes leaves "0AFF".
        /// </summary>
        public static string ToKeyString(this ByteString key) => BitConverter.ToString(key.ToByteArray()).Replace("-", "");

        public static byte[] StringToByteArray(string hex)
        {
            // An odd length drops the last character: five hex characters give two bytes.
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }
    }
}
