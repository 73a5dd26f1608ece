/*
 * Drives a request/response client over a pluggable TCP transport. Requests are prepared,
 * registered with a ClientResponseProcessor that matches them by trx, queued, and sent in order
 * while connected. Incoming packets are unpacked and then either matched back to their request or
 * handed to OnReceive as pushes. Update is the pump that must run repeatedly after Init: it ticks
 * the transport, runs the reconnect schedule, flushes the send queue and adds the transport's
 * connect and disconnect counts to TcpStats. Reconnects use exponential backoff with jitter, idle
 * connections get a ping, and a scene change cancels everything still pending.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using log4net;
using log4net.Repository.Hierarchy;
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Internal.Tools;
using org.ElvoMex.Internal.Transports;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace org.ElvoMex.Internal
{
    /// <summary>
    /// Pairs a prepared request with the holder that will receive its response, so the send loop
    /// can skip the request once the holder is done.
    /// </summary>
    public class SecureOrderSendData<RQ, RS>
        where RQ : IMessage<RQ>
        where RS : IMessage<RS>, new()
    {
        public RQ Request { get; }

        public ResponseHolder<RS> Holder { get; }


        public SecureOrderSendData(RQ request, ResponseHolder<RS> holder)
        {
            Request = request;
            Holder = holder;
        }
    }

    public abstract partial class ClientRequester<RQ, RS> : SimpleBehaviourTool
        where RQ : IMessage<RQ>
        where RS : IMessage<RS>, new()
    {
        /// <summary>
        /// FIFO of requests waiting for a connection; entries stay here across disconnects until
        /// they are sent or cleared by a scene change.
        /// </summary>
        private readonly Queue<SecureOrderSendData<RQ, RS>> _requestsQueue =
            new Queue<SecureOrderSendData<RQ, RS>>();

        private IPacketPacker<RQ> _packetPacker;
        private IPacketUnPacker<RS> _packetUnPacker;
        private ClientResponseProcessor<RQ, RS> _responseProcessor;
        private ATcpTransport _transport;
        private TcpConfig _config;

        private CompositeDisposable _reconnectDisposables = new CompositeDisposable();
        private IDisposable _requestsQueueProcessor;
        private bool _shouldReconnect = true;

        private long _responseOrderCurrent;
        /// <summary>
        /// Current reconnect delay; it is reset to ReconnectDelayMls (at least 1) on connect and
        /// doubled after each attempt, up to MaxBackoffMs.
        /// </summary>
        private int _backoffMs;
        /// <summary>
        /// Deadline of the next reconnect attempt; null means none is scheduled, which is the state
        /// while connected.
        /// </summary>
        private DateTime? _nextReconnectAt;
        /// <summary>
        /// Time the last packet was sent, pings included; PingSendLoop uses it so that only an idle
        /// connection is pinged.
        /// </summary>
        private DateTime _lastRequestSend;
        /// <summary>
        /// Last seen values of the transport's cumulative counters, kept so Update adds only the
        /// change to TcpStats.
        /// </summary>
        private int _transportConnected;
        private int _transportDisconnected;

        /// <summary>
        /// These extract the trx used to match a response to its request; a null or empty trx on a
        /// response marks it as a push.
        /// </summary>
        protected abstract ByteString GetTrx(RQ request);
        protected abstract ByteString GetTrx(RS response);
        protected abstract void SetExpiredStatus(RS response);
        protected abstract RQ PingRequest { get; }

        /// <summary>
        /// Hooks applied to each request before it is registered and sent, and to each response
        /// right after unpacking, before its trx is read.
        /// </summary>
        protected virtual RQ Prepare(RQ request) => request;
        protected virtual RS Prepare(RS response) => response;

        protected ILog Log { get; private set; }
        public int ClientRequestCollectionPending => _responseProcessor?.PendingCount ?? 0;
        public int RequestsQueueCount => _requestsQueue?.Count ?? 0;
        public TcpStats TcpStats { get; }

        /// <summary>
        /// Receives only responses without a trx; matched responses reach their holders through the
        /// processor instead.
        /// </summary>
        public Action<RS> OnReceive { private get; set; }
        public string TcpIp => _transport.Ip;

        /// <summary>
        /// The three-argument constructor runs this one first, so a TelepathyTransport is created
        /// here and then replaced by the given transport.
        /// </summary>
        protected ClientRequester(IPacketPacker<RQ> packer, IPacketUnPacker<RS> unPacker)
        {
            TcpStats = new TcpStats(100, 30);
            AddLoop(PingSendLoop, 0.3f);
            _transport ??= new TelepathyTransport();
            _packetPacker = packer;
            _packetUnPacker = unPacker;
        }

        protected ClientRequester(
            IPacketPacker<RQ> packer,
            IPacketUnPacker<RS> unPacker,
            ATcpTransport transport
        ) : this(packer, unPacker)
        {
            _transport = transport;
        }

        /// <summary>
        /// Must run before Update. It builds the response processor with SendTimeoutMs converted to
        /// seconds (5000 ms gives 5f) and hands the transport the three callbacks.
        /// </summary>
        public void Init(TcpConfig config, ILog logger)
        {
            _config = config;
            Log = logger;

            _responseProcessor = new ClientResponseProcessor<RQ, RS>(
                SetExpiredStatus,
                _config.SendTimeoutMs / 1000f,
                TcpStats
            )
            {
                GetRequestId = GetTrx,
                GetResponseId = GetTrx
            };

            IsFirstRequestAfterConnect = true;
            _shouldReconnect = true;

            _backoffMs = Mathf.Max(1, _config.ReconnectDelayMls);

            // Schedules a first attempt one delay from now in case the initial connect fails;
            // OnConnected clears it if the connection comes up.
            _nextReconnectAt = DateTime.UtcNow.AddMilliseconds(_config.ReconnectDelayMls);

            // For TelepathyTransport this also starts connecting at once.
            _transport.Init(
                config,
                OnConnected,
                OnDisconnected,
                OnDataReceived
            );
            // The guard inside prevents a second subscription when Init is called again.
            EnsureSceneCancelSubscription();
        }

        public bool IsConnected() => _transport.IsConnected();

        public void Reconnect()
        {
            _transport.Reconnect();
        }

        public void Dispose()
        {
            // Cleared first, so a disconnect raised while tearing down does not schedule another
            // attempt.
            _shouldReconnect = false;
            _reconnectDisposables.Dispose();

            _responseProcessor.Dispose();
            _transport.Disconnect();
            _transport.Dispose();
            // Removes the scene hook, so a later scene change does not reach a disposed processor.
            if (_onActiveSceneChanged != null)
            {
                SceneManager.activeSceneChanged -= _onActiveSceneChanged;
                _onActiveSceneChanged = null;
            }
        }

        #region Reconnect

        private void OnConnected()
        {
            // Clears the schedule and resets the backoff, so the next outage starts again from the
            // base delay.
            IsFirstRequestAfterConnect = true;
            _reconnectDisposables.Clear();

            _backoffMs = Mathf.Max(1, _config.ReconnectDelayMls);
            _nextReconnectAt = null;
        }

        private void OnDisconnected()
        {
            if (!_shouldReconnect)
                return;

            // An already scheduled deadline is kept, so repeated disconnect events do not push it
            // back.
            if (!_nextReconnectAt.HasValue)
            {
                _nextReconnectAt = DateTime.UtcNow.AddMilliseconds(_backoffMs);
            }
        }

        /// <summary>
        /// Runs from Update. When the deadline is due it makes one attempt and schedules the next,
        /// with jitter drawn from the delay before doubling. With ReconnectDelayMls 500 and
        /// MaxBackoffMs 8000, the gaps are 1000+[0,166], 2000+[0,333], 4000+[0,666], then 8000 plus
        /// jitter from then on.
        /// </summary>
        private void ReconnectProcess()
        {
            if (_shouldReconnect && _transport.IsDisconnected())
            {
                if (_nextReconnectAt.HasValue)
                {
                    if (DateTime.UtcNow >= _nextReconnectAt.Value)
                    {
                        // Попытка переподключения через транспорт.
                        try
                        {
                            Log.Warn("FastReconnect...");
                            // The finally block schedules the next attempt even if Reconnect
                            // throws; the exception still propagates out of Update.
                            _transport.Reconnect();
                        }
                        finally
                        {
                            // Повышаем backoff после каждой попытки,
                            // чтобы не забомбить сервер
                            var randomAdd = UnityEngine.Random.Range(
                                0,
                                _backoffMs / 3 + 1
                            ); // Небольшой случайный разброс
                            _backoffMs = Mathf.Min(_config.MaxBackoffMs, _backoffMs * 2);
                            _nextReconnectAt = DateTime
                                .UtcNow.AddMilliseconds(
                                    _backoffMs + randomAdd
                                );
                        }
                    }
                }
            }
            else
            {
                // подключились— ничего не планируем, дедлайн сбрасываем
                _nextReconnectAt = null;
            }
        }

        #endregion

        /// <summary>
        /// Sends PingRequest only when connected and nothing has gone out for PingTimeLoopMs; with
        /// 5000 ms, a request sent 3 s ago suppresses the ping. A null PingRequest disables
        /// pinging. The ping goes through ObservableSend, so it is matched by trx like any request,
        /// and its errors are only logged.
        /// </summary>
        private void PingSendLoop()
        {
            if (IsConnected() == false || DateTime.UtcNow.Subtract(_lastRequestSend).TotalMilliseconds < _config.PingTimeLoopMs)
                return;

            if (PingRequest is null)
                return;

            ObservableSend(PingRequest)
                .ObserveOnMainThread()
                .Subscribe(
                    _ => { },
                    err => { Log.Warn(err); }
                );
        }

        /// <summary>
        /// Set to true on Init and on every connect; this class never sets it back to false.
        /// </summary>
        public bool IsFirstRequestAfterConnect { get; set; }
        public TcpConfig Config => _config;

        private void OnDataReceived(ArraySegment<byte> data)
        {
            try
            {
                var response = _packetUnPacker.Unpack(data);
                response = Prepare(response);

                var trx = GetTrx(response);

                if (trx == null || trx.Length == 0)
                {
                    // Push/событие без текущего request — залогировать и НЕ трогать processor
                    LogResponse(response, "#b0b0d9", false);

                    OnReceive?.Invoke(response);
                }
                else
                {
                    // A response with a trx goes to the processor, which matches it to the waiting
                    // holder.
                    LogResponse(response, "white", true);

                    _responseProcessor.ProcessResponse(response);
                }

            }
            catch (Exception ex)
            {
                // Any failure while unpacking or handling is logged and swallowed, so it does not
                // escape into the transport's receive callback.
                Log.Warn($"Receive error: {ex.Message}\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// The order matters: the transport is ticked before the reconnect check and the queue
        /// flush, so both see the connection state from this tick.
        /// </summary>
        public void Update(float time)
        {
            DoUpdate(time);
            _transport.Update(time);
            ReconnectProcess();
            SendRequestsQueue();

            // The transport counters are cumulative. Adding only the change since the last call (3
            // now against 2 before adds 1) keeps TcpStats in step without double counting.
            TcpStats.TransportConnected += _transport.TransportConnected - _transportConnected;
            TcpStats.TransportDisconnected += _transport.TransportDisconnect - _transportDisconnected;
            _transportConnected = _transport.TransportConnected;
            _transportDisconnected = _transport.TransportDisconnect;
        }

        // The request waits for its response (matched by trx) from the moment of subscribing,
        // queued until it can be sent; the response is delivered on the main thread.
        protected IObservable<RS> ObservableSend(RQ request)
        {
            // Each subscription registers a new request. Because Disposable.Empty is returned,
            // unsubscribing removes the request from neither the processor nor the queue.
            return Observable.Create<RS>(observer =>
                {
                    var prepared = Prepare(request);
                    var holder = new ResponseHolder<RS>(observer);
                    // The request is registered before it is queued, so its holder already exists
                    // by the time the send loop or its response reaches it.
                    _responseProcessor.AddRequest(prepared, holder);
                    _requestsQueue.Enqueue(new SecureOrderSendData<RQ, RS>(prepared, holder));
                    SendRequestsQueue();
                    return Disposable.Empty;
                })
                .ObserveOnMainThread();
        }

        // Sends in the order asked while connected; requests already expired or cancelled are dropped.
        private void SendRequestsQueue()
        {
            // Stops when the queue is empty or the connection drops; the remaining entries wait
            // for the next Update or ObservableSend.
            while (_requestsQueue.Count > 0 && IsConnected())
            {
                var data = _requestsQueue.Dequeue();
                if (data.Holder.IsDone)
                    continue;

                var packet = _packetPacker.Pack(data.Request);
                if (_config.DebugMode)
                {
                    Log.Debug($"REQUEST: {data.Request}");
                }

                TcpStats.RequestSizeHandler.AddSize(packet.Count);
                TcpStats.SentTraffic.AddBytes(packet.Count);
                // Stamps both the holder's send time and the idle timer that PingSendLoop reads.
                data.Holder.SendTime = _lastRequestSend = DateTime.UtcNow;
                _transport.Send(packet);
            }
        }

        private void LogResponse(RS response, string color, bool withTrx)
        {
            // The size is that of the unpacked message, so it is not the byte count of the packet
            // as received.
            var size = response.CalculateSize();
            (withTrx ? TcpStats.ResponseSizeHandler : TcpStats.ResponseSizeNoTrxHandler).AddSize(size);
            TcpStats.ReceivedTraffic.AddBytes(size);
            TcpStats.LastResponseTime = DateTime.UtcNow;

            if (_config.DebugMode)
            {
                Log.Debug($"<color={color}>RESPONSE: {response}</color>");
            }
        }

        private UnityAction<Scene, Scene> _onActiveSceneChanged;

        private void EnsureSceneCancelSubscription()
        {
            if (_onActiveSceneChanged != null)
                return;

            _onActiveSceneChanged = OnActiveSceneChanged;
            SceneManager.activeSceneChanged += _onActiveSceneChanged;
        }

        private void OnActiveSceneChanged(Scene oldScene, Scene newScene)
        {
            CancelAllPending($"Scene changed: {oldScene.name} -> {newScene.name}");
        }

        /// <summary>
        /// The queue is cleared as well, so nothing cancelled here is sent after the scene change.
        /// </summary>
        private void CancelAllPending(string reason)
        {
            _responseProcessor?.CancelAll(reason);
            _requestsQueue.Clear();
        }
    }
}
