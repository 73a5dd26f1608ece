/*
 * Carries an ETcpExceptionType next to the message, so a handler can branch on the kind of
 * failure.
 */
using System;
using SolreTec.Common.Internal.Client;

namespace org.ElvoMex.Tools.Internal
{
    public class TcpException : Exception
    {
        public ETcpExceptionType Type { get; }

        public TcpException(ETcpExceptionType type, string message) : base(message)
        {
            Type = type;
        }
    }
}
