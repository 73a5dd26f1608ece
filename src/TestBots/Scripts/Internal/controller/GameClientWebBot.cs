/*
 * Before sending, it fills in a request's missing internal data with the run's game module and
 * "default". It then watches the responses: a response with a non-empty Pin, or an authorization
 * error, marks the bot as not registered. The token comes from the constructor.
 */
using System;
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;

namespace SolreTec.TestBots
{
    // A bot's web client: its own token, the game module of the run, no TCP stats.
    public class GameClientWebBot : GameClientWeb, IGameClientBot
    {
        private readonly ByteString _token;

        protected override ByteString Token => _token;

        public TcpStats TcpStats => null;
        public bool IsNotRegister { get; private set; }

        public GameClientWebBot(DynamicModel model, ServerAddressData connection, ResponseHandler handler, MiddlewareConverter mwConverter, ByteString token)
            : base(model, connection, handler, mwConverter)
        {
            _token = token;
        }

        public override IObservable<MwResponse> Request(MwRequest req, ByteString trx = null, bool ignoreErrors = false)
        {
            // ??= keeps any internal data the caller already set; the module name comes from the
            // global model's "GameModule" entry.
            req.InternalData ??= new GameInternalData(Settings.GlobalModel.GetString("GameModule"), "default");
            // |= keeps the flag set, so a later response without a Pin does not clear it.
            return System.Reactive.Linq.Observable.Do(base.Request(req, trx, ignoreErrors), res => IsNotRegister |= !string.IsNullOrEmpty(res.Pin), CheckNotRegister);
        }

        private void CheckNotRegister(Exception e)
        {
            if (e is GameTcpException<MwResponseGameStatus> error && error.Status == MwResponseGameStatus.ErrorAuth)
            {
                // Nothing clears the flag once it is set.
                IsNotRegister = true;
            }
        }
    }
}
