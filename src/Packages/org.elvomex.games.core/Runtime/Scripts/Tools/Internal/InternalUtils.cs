/*
 * Helpers for protobuf byte strings: new transaction ids, and gzip compression and decompression
 * of payloads.
 */
using System;
using System.IO;
using System.IO.Compression;
using Google.Protobuf;

namespace org.ElvoMex.Tools.Internal
{
    public static class InternalUtils
    {
        // A request's transaction id: a new Guid's 16 bytes.
        public static ByteString CreateTrx() => ByteString.CopyFrom(Guid.NewGuid().ToByteArray());

        /// <summary>
        /// A null or empty trx is replaced by a new Guid-based id; any other trx is kept as it is.
        /// </summary>
        public static ByteString CheckAndGetTrx(ByteString trx) => trx == null || trx.IsEmpty ? CreateTrx() : trx;

        public static byte[] Compress(ByteString data)
        {
            using (var output = new MemoryStream())
            {
                // The GZipStream must be disposed before ToArray, because disposing writes the
                // last compressed block and the gzip trailer.
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    data.WriteTo(gzip);
                }

                return output.ToArray();
            }
        }

        public static byte[] Decompress(ByteString data)
        {
            // Input that is not gzip data makes the read in CopyTo throw.
            using (var gzip = new GZipStream(new MemoryStream(data.ToByteArray()), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                gzip.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
