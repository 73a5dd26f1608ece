/*
 * Turns a segment of bytes back into a value of T.
 */
using System;

namespace org.ElvoMex.Internal.Tools
{
    public interface IPacketUnPacker<T>
    {
        T Unpack(ArraySegment<byte> data);
    }
}
