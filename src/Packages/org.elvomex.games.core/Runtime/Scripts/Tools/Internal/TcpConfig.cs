namespace org.ElvoMex.Tools.Internal
{
    /// <summary>
    /// Connection settings for the TCP or websocket client. The defaults give 5 s socket timeouts
    /// and a 1 s ping loop.
    /// </summary>
    public class TcpConfig
    {
        public string Host { get; set; }
        public int Port { get; set; }

        // Socket timeouts; SendTimeoutMs is also how long a request waits for its response (0: no limit).
        public int SendTimeoutMs { get; set; } = 5000;
        public int ReadTimeoutMs { get; set; } = 5000;

        public int ReconnectDelayMls { get; set; } = 1000;
        public int MaxBackoffMs { get; set; } = 10000;

        // A ping is sent when no request went out for this long.
        public int PingTimeLoopMs { get; set; } = 1000;

        // Bytes of length written before each websocket packet (0: none).
        public int InsertLenghtToPacket { get; set; }
        public string WebSocketPath { get; set; }
        public string WebSocketDebugUrl { get; set; }

        public bool DebugMode { get; set; }
    }
}
