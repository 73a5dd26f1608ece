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

        public GameTcpException(T status, string message, int code = 0) : base(message)
        {
            Status = status;
            Code = code;
        }
    }
}
