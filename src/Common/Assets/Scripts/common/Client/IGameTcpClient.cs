/*
 * The contract for a client of request type RQ and response type RS. It is set up with Init and
 * driven by Update. It sends requests as observables and hands pushes to OnReceiveResponse.
 */
using System;
using log4net;
using org.ElvoMex.Tools.Internal;

namespace SolreTec.Common.Internal.Client
{
    public interface IGameTcpClient<RQ, RS>
    {
        bool IsFirstRequestAfterConnect { get; set; }
        Action<RS> OnReceiveResponse { set; }
        string TcpIp { get; }
        TcpStats TcpStats { get; }

        void Init(TcpConfig config, ILog logger);
        bool IsConnected();
        IObservable<RS> Send(RQ request);
        void Update(float time);
        void Dispose();
    }
}
