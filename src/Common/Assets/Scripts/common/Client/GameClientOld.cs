/*
 * Game client that talks to the middleware over a TCP client. A global flag picks either a local
 * demo client or a real network client when the object is built. Request fills in any missing
 * auth, token, transaction id, MAC addresses and referrer, sends the message, and checks each
 * response in the returned stream. A failed connection result is also stored in a field, and the
 * next DoUpdate reads it to open the disconnect window and then clears it. RequestWithSubscribe
 * attaches an event subscription while the client is on its first request after connecting, and a
 * successful subscribe response ends that state.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.LocalServer;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;
using UnityEngine;

namespace SolreTec.Common.Internal.Client
{
    public class GameClientOld : AGameClient
    {
        private IGameTcpClient<MwRequest, MwResponse> _gameTcpClient;
        private PConnection _resultConnection;

        /// <summary>
        /// False when no TCP client exists, because the null-conditional yields null and null is
        /// not equal to true.
        /// </summary>
        public override bool IsConnected => _gameTcpClient?.IsConnected() == true;
        public bool IsFirstRequestAfterConnect
        {
            // Reads true when there is no TCP client, so RequestWithSubscribe still subscribes;
            // setting it does nothing in that case.
            get => _gameTcpClient?.IsFirstRequestAfterConnect ?? true;
            set 
            { 
                if (_gameTcpClient != null)
                {
                    _gameTcpClient.IsFirstRequestAfterConnect = value;
                }
            }
        }
        protected virtual ByteString Token => GlobalModelFields.Services.TokenService.Token;
        
        protected IGameTcpClient<MwRequest, MwResponse> GameTcpClient => _gameTcpClient;
        protected PConnection ResultConnection => _resultConnection;

        public GameClientOld(DynamicModel model, ServerAddressData connection, ResponseHandler handler, MiddlewareConverter mwConverter) 
            : base(model, connection, handler, mwConverter)
        {
            Init();
        }

        public override void DoUpdate(float dt)
        {
            _gameTcpClient?.Update(dt);
            CheckDisconnect();
        }
        
        public override IObservable<MwResponse> Request(MwRequest req, ByteString trx = null, bool ignoreErrors = false)
        {
            // Metadata must go in first because InsertMacAddresses adds to req.Auth, which this
            // step creates when it is missing.
            req = InsertMetaDataToRequest(req, trx);
            InsertMacAddresses(req);
            InsertReferrer(req);
            
            // Yields null instead of an observable when no TCP client exists. Exceptions thrown
            // inside Select reach subscribers as OnError, so callers see the failures below as
            // stream errors.
            return _gameTcpClient?.Send(req).Select(res =>
            {
                if (res.Connection != null && res.Connection.Result != PResult.Success)
                {
                    Log.Error("Connection problem: " + res.Connection.Result);
                    _resultConnection = res.Connection;
                    
                    throw new ConnectionException(res.Connection.Result);
                }
                
                // Event counts as success alongside Ok; any other status becomes a
                // GameTcpException carrying the status description.
                if (res.Status != MwResponseGameStatus.Ok && res.Status != MwResponseGameStatus.Event)
                {
                    throw new GameTcpException<MwResponseGameStatus>(res.Status, res.StatusDescription);
                }
                
                // Only a response that passed the checks above gets here, so a successful
                // subscribe stops later RequestWithSubscribe calls from subscribing again.
                if (req.Connection?.Type == PRequestType.Subscribe)
                {
                    IsFirstRequestAfterConnect = false;
                }
                
                // A device id of zero or less means the server sent none, and the stored value is
                // kept.
                if (res.DeviceId > 0)
                {
                    GlobalModelFields.Internal.DeviceId = res.DeviceId;
                }
                
                // The handler runs for every accepted response before the subscriber receives it.
                ResponseHandler(res);

                return res;
            });
        }
        
        public override IObservable<MwResponse> RequestWithSubscribe(MwRequest req, ByteString trx = null, PModule? subscribeModule = null,
            bool forceSubscribe = false, bool ignoreErrors = false)
        {
            // A null request becomes an empty one so that a subscription can still be attached to
            // it.
            req = req ?? new MwRequest();
            if (subscribeModule != null)
            {
                // The model flag lets other code ask for a fresh subscription. It is cleared here
                // even when the caller already set a Connection, in which case no subscribe is
                // added.
                if (IsFirstRequestAfterConnect || forceSubscribe || Model.GetBool("NeedGameSubscribe"))
                {
                    req.Connection = req.Connection ?? new PConnection { Type = PRequestType.Subscribe, Modules = { subscribeModule.Value } };
                    
                    Model.Set("NeedGameSubscribe", false);
                    Log.Info("Subscribe to events");
                }
            }

            return Request(req, trx);
        }

        private void Init()
        {
            GlobalModelFields.Internal.PingConnectingMessage = false;
            // The local server swaps the network for GameTcpClientLocal, which gets no ping
            // factory.
            if (GlobalModelFields.LocalServerEnable)
            {
                Log.Info("START DEMO PLAY");
                _gameTcpClient = new GameTcpClientLocal(GetConverter);
            }
            else
            {
                Log.Debug($"Init gameTcpClient {Connection.Ip}:{Connection.Data.Port}");
                _gameTcpClient = new GameTcpClient(CreatePingRequest, GetConverter);
            }
            // Responses the TCP client reports through OnReceiveResponse go to the same handler
            // used for request replies.
            _gameTcpClient.OnReceiveResponse = ResponseHandler;
            _gameTcpClient.Init(new TcpConfig
            {
                Host = Connection.Ip,
                Port = Connection.Data.Port,
                DebugMode = Cfg.TestMode
            }, Log);
        }

        /// <summary>
        /// Passed as a delegate, so the TCP client reads MwConverter each time it needs it.
        /// </summary>
        private MiddlewareConverter GetConverter()
        {
            return MwConverter;
        }

        /// <summary>
        /// Each ping gets a new transaction id and uses the short auth form rather than the default
        /// auth used for requests.
        /// </summary>
        private MwRequest CreatePingRequest()
        {
            return new MwRequest
            {
                Trx = InternalUtils.CreateTrx(),
                Token = Token,
                Auth = RequestUtils.GetShortAuth(),
                Ping = new PPing()
                {
                    Time = (ulong)DateTime.Now.ToFileTime()
                }
            };
        }

        /// <summary>
        /// Fills only the fields the caller left empty, so callers can preset any of them. An empty
        /// ByteString counts as missing for both token and trx.
        /// </summary>
        protected MwRequest InsertMetaDataToRequest(MwRequest request = null, ByteString trx = null)
        {
            if (request == null)
            {
                request = new MwRequest();
            }
            
            if (request.Auth == null)
            {
                request.Auth = RequestUtils.GetDefaultAuth(_gameTcpClient?.TcpIp);
            }
            
            if (request.Token == null || request.Token.Length == 0)
            {
                request.Token = Token;
            }

            if (request.Trx == null || request.Trx.Length == 0)
            {
                request.Trx = InternalUtils.CheckAndGetTrx(trx);
            }
            return request;
        }

        /// <summary>
        /// MAC addresses are attached only to requests that carry a Connection block, such as
        /// subscribe requests. Nothing is added when the checker returns null or an empty list.
        /// </summary>
        protected virtual void InsertMacAddresses(MwRequest req)
        {
            if (req.Connection != null)
            {
                var macAddresses = GlobalModelFields.Services.MacAddressChecker.GetMacAddresses();
                if (macAddresses == null || macAddresses.Count == 0) return;
                
                req.Auth.MacAddresses.AddRange(macAddresses);
            }
        }
        
        private void InsertReferrer(MwRequest req)
        {
            // A referrer of 0 counts as unset and takes the global ReferrerId.
            if (req.Referrer == 0)
            {
                req.Referrer = GlobalModelFields.ReferrerId;
            }
        }

        /// <summary>
        /// Runs on each DoUpdate after the TCP update and consumes the stored result, so the window
        /// opens once per failed response.
        /// </summary>
        private void CheckDisconnect()
        {
            if (_resultConnection == null)
            {
                return;
            }
                
            if (_resultConnection.Result != PResult.Success)
            {
                Cfg.Invoke("OnOpenDisconnectWindow");
            }
            
            _resultConnection = null;
        }
        
        private void TcpStatsCollect()
        {
            // Statistics are copied into the model only in test mode.
            if (!Cfg.TestMode) return;
            
            Cfg.Model.Set("TcpStatsData", _gameTcpClient?.TcpStats.GetAllStats());
        }
        
        /// <summary>
        /// Only the TCP client is released; with no client this does nothing beyond the log line.
        /// </summary>
        public override void Dispose()
        {
            Log.Debug("Destroy GameClient");
            _gameTcpClient?.Dispose();
        }
    }
}
