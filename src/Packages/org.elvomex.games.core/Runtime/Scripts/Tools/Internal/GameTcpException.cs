using System;

namespace org.ElvoMex.Tools.Internal
{
    // A game answer with a status other than Ok.
    public class GameTcpException<T> : Exception where T : Enum
    {
        public T Status { get; }
        public int Code { get; }

        public GameTcpException(T status) : this(status, status.ToString())
        {
        }

        // An empty message says the status, as the one-argument form does (LocalWebServerPiggy).
        public GameTcpException(T status, string message, int code = 0) : base(string.IsNullOrEmpty(message) ? status.ToString() : message)
        {
            Status = status;
            Code = code;
        }
    }
}
