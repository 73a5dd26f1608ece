using System;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Client
{
    // The server refused the connection (e.g. the same device is connected twice).
    public class ConnectionException : Exception
    {
        public PResult ResultConnection { get; }

        public ConnectionException(PResult resultConnection) : base($"Connection result: {resultConnection}")
        {
            ResultConnection = resultConnection;
        }
    }
}
