// Stand-in for MikeSchweitzer.WebSocket's WebSocketMessage: one received message's payload.
namespace MikeSchweitzer.WebSocket
{
    public class WebSocketMessage
    {
        internal WebSocketMessage(byte[] bytes)
        {
            Bytes = bytes;
        }

        public byte[] Bytes { get; }
    }
}
