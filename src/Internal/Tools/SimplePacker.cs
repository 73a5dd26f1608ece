/*
 * Sends the bare protobuf bytes of the message, with no envelope or compression.
 */
using System;
using Google.Protobuf;

namespace org.ElvoMex.Internal.Tools
{
    public partial class SimplePacker<T> : IPacketPacker<T> where T : IMessage<T>, new()
    {
        public ArraySegment<byte> Pack(T request)
        {
            return new ArraySegment<byte>(request.ToByteArray());
        }
    }
}
