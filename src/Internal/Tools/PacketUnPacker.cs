/*
 * Parses the PHTTPPacket envelope from the segment's window, gunzips the payload when the packet's
 * Compression field says Gzip, and merges the result into a new message.
 */
using System;
using Google.Protobuf;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools.Internal;
using org.ElvoMex.Tools.Internal.Proto.PHttp;

namespace org.ElvoMex.Internal.Tools
{
    public class PacketUnPacker<T> : IPacketUnPacker<T> where T : IMessage<T>, new()
    {
        private PHTTPPacket CryptoDecode(PHTTPPacket pck)
        {
            return pck;
        }

        public T Unpack(ArraySegment<byte> data)
        {
            PHTTPPacket decoded = CryptoDecode(
                PHTTPPacket.Parser.ParseFrom(data.Array, data.Offset, data.Count)
            );

            var result = new T();

            // The flag carried in the packet decides, not local settings, so both plain and
            // compressed packets from PacketPacker are read.
            if (decoded.Compression == PHTTPCompressionType.Gzip)
            {
                result.MergeFrom(InternalUtils.Decompress(decoded.Payload));
            }
            else
            {
                result.MergeFrom(decoded.Payload);
            }

            return result;
        }
    }
}
