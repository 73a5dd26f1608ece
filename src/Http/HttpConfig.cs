/*
 * Mutable settings for HTTP requests: URL, headers, a timeout defaulting to 5000, a compression
 * flag with a size threshold defaulting to 1024, and a debug flag.
 */
using System.Collections.Generic;

namespace org.ElvoMex.Internal.Http
{
    public class HttpConfig
    {
        public string Url { get; set; }
        public Dictionary<string, string> Headers { get; set; }
        public float TimeoutMls { get; set; } = 5000;
        public bool Compression { get; set; }
        public int CompressionFromSize { get; set; } = 1024;
        public bool Debug { get; set; } = false;
        
    }
}
