using System;
using Google.Protobuf;

namespace org.ElvoMex.Tools
{
    // Device keys: 16 bytes, written as hex without separators.
    public static class KeyGenUtils
    {
        public static byte[] GenerateKey() => Guid.NewGuid().ToByteArray();

        public static string ToKeyString(this ByteString key) => Convert.ToHexString(key.ToByteArray());

        public static byte[] StringToByteArray(string hex) => Convert.FromHexString(hex);
    }
}
