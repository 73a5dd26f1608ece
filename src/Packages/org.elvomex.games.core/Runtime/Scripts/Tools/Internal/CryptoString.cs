using System;
using System.Text;

namespace org.ElvoMex.Tools.Internal
{
    // Keeps saved text from being read or edited by hand: XOR with a fixed key, then Base64.
    public static class CryptoString
    {
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("org.ElvoMex.Tools.Internal");

        public static string Encrypt(string text) => Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(text)));

        public static string Decrypt(string text) => Encoding.UTF8.GetString(Xor(Convert.FromBase64String(text)));

        private static byte[] Xor(byte[] data)
        {
            for (var i = 0; i < data.Length; i++)
            {
                data[i] ^= Key[i % Key.Length];
            }

            return data;
        }
    }
}
