/*
 * Turns a value of T into a segment of bytes.
 */
using System;

namespace org.ElvoMex.Internal.Tools
{
    public interface IPacketPacker<T>
    {
        ArraySegment<byte> Pack(T request);
    }
}
