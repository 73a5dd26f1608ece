/*
 * Wraps a replaceable bot transport, either the web kind or the older kind, behind IGameClient,
 * and post-processes every response it returns. CreateGameClient must be called before requests:
 * until then the request methods return null. Each request is first scanned for connection
 * problems to count and log. Each response then goes through ApplyResponse, which throws on
 * connection or status errors, keeps the latest DeviceId, stamps the shared model and passes the
 * response to the current handler.
 */
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using UniRx;

namespace SolreTec.TestBots
{
    public class TestBotGameClient : IGameClient
    {
        private FastLogger _logger;
        private DynamicModel _model;
        private ResponseHandler _handler;
        /// <summary>
        /// Null until CreateGameClient runs, so IsConnected and IsNotRegister report false, while
        /// TcpStats would throw.
        /// </summary>
        IGameClientBot GameClient { get; set; }
        public bool IsConnected => GameClient?.IsConnected ?? false;
        public bool IsNotRegister => GameClient?.IsNotRegister ?? false;
        public Google.Protobuf.ByteString Token { get; private set; }
        public ulong DeviceId { get; private set; }
        public PClient ClientId { get; private set; } = PClient.Pilot;
        public SolreTec.GameStats.GameStats Stats { get; set; } = new SolreTec.GameStats.GameStats();
        public int AccountId { get; }
        public string TokenHex { get; }
        public TcpStats TcpStats => GameClient.TcpStats;

        public TestBotGameClient(int accId, Google.Protobuf.ByteString token, FastLogger logger, DynamicModel model)
        {
            AccountId = accId;
            Token = token;
            // Computed once from the constructor token; Token is not reassigned anywhere, so
            // TokenHex stays in step with it.
            TokenHex = KeyGenUtils.ToKeyString(Token);
            _logger = logger;
            _model = model;
            model.Set("Token", Token);
        }

        public void CreateGameClient(ServerAddressData connect, bool isWeb, DynamicModel model, ResponseHandler handler, MiddlewareConverter mwConverter)
        {
            // Disposing first means at most one transport is live; calling this again replaces the
            // connection with a fresh client.
            DisposeCurrentClient();

            _handler = handler;
            GameClient = isWeb ? (IGameClientBot)new GameClientWebBot(model, connect, handler, mwConverter, Token) : new GameClientOldBot(model, connect, handler, mwConverter, Token);
        }

        private void DisposeCurrentClient()
        {
            if (GameClient != null)
            {
                GameClient.Dispose();
                GameClient = null;
            }
        }

        public void DoUpdate(float deltaTime)
        {
            GameClient?.DoUpdate(deltaTime);
        }

        public IObservable<MwResponse> Request(MwRequest req, Google.Protobuf.ByteString trx = null, bool ignoreErrors = false)
        {
            PrepareRequest(req);
            // ApplyResponse runs per emitted response only once the observable is subscribed; a
            // thrown exception reaches subscribers as an error.
            return GameClient?.Request(req, trx, ignoreErrors).Select(ApplyResponse);
        }

        protected void ResponseHandler(MwResponse response)
        {
            // Only reached after ApplyResponse's error checks pass, so this time reflects the last
            // accepted response.
            _model.Set("LastSuccessResponseTime", DateTime.UtcNow);
            _handler?.ResponseHandle(response);
        }
        
        public IObservable<MwResponse> RequestWithSubscribe(MwRequest req, Google.Protobuf.ByteString trx = null, PModule? subscribeModule = null, bool force = false, bool ignoreErrors = false)
        {
            PrepareRequest(req);
            return GameClient?.RequestWithSubscribe(req, trx, subscribeModule,ignoreErrors,false).Select(ApplyResponse);
        }

        private void PrepareRequest(MwRequest req)
        {
            // Each problem adds 1 to the stat named "SendStats_" plus its name, e.g. two problems
            // named X give SendStats_X 2; a null name is logged as an empty string.
            if (req.ConnectionReport != null && req.ConnectionReport.Problems.Count > 0)
            {
                foreach (PConnectionProblem problem in req.ConnectionReport.Problems)
                {
                    Stats?.AddStat($"SendStats_{problem.Name}", 1);
                    _logger?.Error(AccountId, TokenHex, 0, "CONNECTION_PROBLEM", 0, problem.Name ?? "");
                }
            }
        }

        private MwResponse ApplyResponse(MwResponse res)
        {
            _logger?.Info(AccountId, TokenHex, (int)res.PlaceId, "RESPONSE", 0);
            
            // Checked before status, so a failed connection throws ConnectionException even when
            // Status is Ok.
            if (res.Connection != null && res.Connection.Result != PResult.Success)
            {
                Log.Error($"Connection problem: {res.Connection.Result.ToString()}");
                _logger?.Error(AccountId, TokenHex, 0, "TCP_ERROR", 0, $"ConnectionError: {res.RawResponse}");
                throw new ConnectionException(res.Connection.Result);
            }
            
            // Only Ok and Event statuses are accepted; any other throws with the status and its
            // description.
            if (res.Status != MwResponseGameStatus.Ok && res.Status != MwResponseGameStatus.Event)
            {
                _logger?.Error(AccountId, TokenHex, 0, "TCP_ERROR", (int)res.Status, res.RawResponse.ToString());
                throw new GameTcpException<MwResponseGameStatus>(res.Status, res.StatusDescription);
            }

            // A zero DeviceId keeps the previously stored value.
            if (res.DeviceId > 0)
                DeviceId = res.DeviceId;

            ResponseHandler(res);
            return res;
        }

        public void Dispose()
        {
            // Safe to call repeatedly, since the client field is cleared after the first disposal.
            DisposeCurrentClient();
        }
    }
}
