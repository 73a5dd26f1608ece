/*
 * Wraps a protobuf message in a PHTTPPacket envelope and serializes that envelope into a buffer of
 * exactly its size. The payload is gzip-compressed first when the global Compression flag is on
 * and the payload exceeds CompressionSize.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools.Internal;
using org.ElvoMex.Tools.Internal.Proto.PHttp;

namespace org.ElvoMex.Internal.Tools
{
    public class PacketPacker<T> : IPacketPacker<T> where T : IMessage<T>
    {
        private bool Compression
        {
            // Read from GlobalModel on every Pack, so a change applies to the next packet.
            get { return GlobalModel.GetBool("Compression", false); }
        }

        private int CompressionSize
        {
            get { return GlobalModel.GetInt("CompressionSize", 1024); }
        }

        public ArraySegment<byte> Pack(T request)
        {
            var pck = new PHTTPPacket() { Payload = request.ToByteString() };
            // The comparison is strict: with the default 1024, a 1024-byte payload is sent plain
            // and a 1025-byte one is gzipped. The Compression field tells the unpacker which case
            // it got.
            if (Compression && pck.Payload.Length > CompressionSize)
            {
                pck.Compression = PHTTPCompressionType.Gzip;
                pck.Payload = ByteString.CopyFrom(InternalUtils.Compress(pck.Payload));
            }

            PHTTPPacket crypted = CryptoEncode(pck);

            var size = crypted.CalculateSize();
            var buff = new byte[size];
            crypted.WriteTo(buff);

            return new ArraySegment<byte>(buff, 0, size);
        }

        private PHTTPPacket CryptoEncode(PHTTPPacket pck)
        {
            return pck;
        }
    }
}
