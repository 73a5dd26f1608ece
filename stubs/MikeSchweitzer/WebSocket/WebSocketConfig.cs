// Stand-in for MikeSchweitzer.WebSocket's WebSocketConfig: the settings a connection uses (the URL).
namespace MikeSchweitzer.WebSocket
{
    public class WebSocketConfig
    {
        public string Url { get; set; }
    }
}
