/*
 * A client that reports whether it is connected, is ticked by DoUpdate, and sends middleware
 * requests whose answers come back as observables; RequestWithSubscribe also takes a module to
 * subscribe to.
 */
using System;
using Google.Protobuf;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Client
{
    public interface IGameClient : IDisposable
    {
        bool IsConnected { get; }

        void DoUpdate(float deltaTime);

        IObservable<MwResponse> Request(MwRequest req, ByteString trx = null, bool ignoreErrors = false);

        IObservable<MwResponse> RequestWithSubscribe(MwRequest req, ByteString trx = null,
            PModule? subscribeModule = null, bool force = false, bool ignoreErrors = false);
    }
}
