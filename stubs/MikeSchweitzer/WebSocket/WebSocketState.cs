// Stand-in for MikeSchweitzer.WebSocket's WebSocketState: the states of a WebSocketConnection.
namespace MikeSchweitzer.WebSocket
{
    public enum WebSocketState
    {
        Invalid,
        Connecting,
        Connected,
        Disconnected
    }
}
