/*
 * Parses a bare protobuf message from the segment's window into a new instance; this matches
 * SimplePacker's output, not PacketPacker's enveloped format.
 */
using System;
using Google.Protobuf;

namespace org.ElvoMex.Internal.Tools
{
    public class SimpleUnPacker<T> : IPacketUnPacker<T> where T : IMessage<T>, new()
    {
        public T Unpack(ArraySegment<byte> data)
        {
            var result = new T();

            result.MergeFrom(
                data.Array,
                data.Offset,
                data.Count
            );

            return result;
        }
    }
}
