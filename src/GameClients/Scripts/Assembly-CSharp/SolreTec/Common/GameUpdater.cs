/*
 * Base for polling updaters that keep client data such as balances fresh and watch how long the
 * server has been silent. The constructor binds two model events and starts four loops: balance
 * polling, a connection-problem check, a disconnect check and a ping log. Responses refresh
 * ResponseLastTime, which CheckDisconnect compares against a 7 second limit, while
 * CheckConnectionProblem measures the model's LastSuccessResponseTime against 2.5 seconds. Flags
 * raised by these checks are consumed by InsertMetric, which subclasses call to attach a
 * connection report to an outgoing request; Dispose stops pending responses from being handled.
 */
using System;
using log4net;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools.CacheDeviceNames;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace SolreTec.Common { 
    /// <summary>
    /// Класс предназначенный для обновления данных, которые требуются клиенту.
    /// Например баланс.
    /// Абстрактный класс, конкретные запрос и обработка ответа реализуются в наследниках.
    /// </summary>
    public abstract class GameUpdater : SimpleBehaviourTool
    {
        protected static readonly ILog Log = LogManager.GetLogger("GAME");

        protected  SolreTec.Common.Internal.Client.GameInternalData InternalData
        {
            get { return _internalData; }
        }

        /// <summary>
        /// Время, если за это время мы не получили ответ, то считаем себя отключенным
        /// </summary>
        protected const double WaitResultForDisconnect = 7d;

        /// <summary>
        /// Время, через которое считаем что слишком долго длится ответ от сервера
        /// </summary>
        protected const double ConnectionProblemTimeMls = 2500d;
        /// <summary>
        /// Counts disconnect episodes, not checks: it rises once per switch into the disconnected
        /// state.
        /// </summary>
        public long CountDisconnect = 0;
        public long CountConnectionProblem = 0;

        protected IGameClient GameClient { get; }

        protected DeviceNamesCache DeviceNamesCache => Model.Get<DeviceNamesCache>("DeviceNamesCache", null);

        private DateTime _responseLastTime = DateTime.UtcNow;

        public DateTime ResponseLastTime {
            get => _responseLastTime;
            set => _responseLastTime = value;
        }

        protected DynamicModel Model { get; }

        /// <summary>
        /// Backed by the model key DisconnectMetric, so other code sharing the model can see and
        /// reset it; InsertMetric clears it after reporting.
        /// </summary>
        protected bool DisconnectMetric {
            get => Model.GetBool("DisconnectMetric", false);
            set => Model.Set("DisconnectMetric", value);
        }

        protected bool ConnectionProblemMetric;

        /// <summary>
        /// Stays false until the first GetBalance that actually sends a request, so no disconnect
        /// is detected before polling has begun.
        /// </summary>
        private bool    _startDisconnectCheck;
        private readonly bool    _needGoToDisconnect;
        /// <summary>
        /// Emits once in Dispose; RequestBalance pairs it with TakeUntil so that responses arriving
        /// afterwards are dropped.
        /// </summary>
        private readonly Subject<Unit> _shutdown = new Subject<Unit>();
        private bool _isDisconnected;
        private int _playersCountLast = -1;
        private GameInternalData _internalData;

        public GameUpdater(DynamicModel model, IGameClient gameClient, GameInternalData internalData, bool needGoToDisconnect = true)
        {
            ResponseLastTime  = DateTime.UtcNow;
            GameClient       = gameClient;
            Model            = model;
            _needGoToDisconnect   = needGoToDisconnect;
            _internalData = internalData;
            Model.EventManager.Bind("OnPlayersCountChanged", OnPlayersCountChanged);
            Model.EventManager.Bind("OnForceUpdateGame", OnForceUpdateGame);
            AddLoop(GetBalance, 2f, 0.9f);
            AddLoop(CheckConnectionProblem, 0.1f, 0.4f);
            AddLoop(CheckDisconnect, 0.5f, 0.4f);
            AddLoop(PingLog, 5f, 4f);
        }

        public virtual void Dispose()
        {
            Model.EventManager.UnBind("OnPlayersCountChanged", OnPlayersCountChanged);
            Model.EventManager.UnBind("OnForceUpdateGame", OnForceUpdateGame);
            _shutdown.OnNext(Unit.Default);
            _shutdown.OnCompleted();
        }

        /// <summary>
        /// Проверяем проблемы с соединением - если давно нет ответа от сервера, то выставляем ConnectionProblem = true
        /// </summary>
        protected virtual void CheckConnectionProblem()
        {
            var lastConnectionProblem = Model.GetBool("ConnectionProblem", false);
            // If LastSuccessResponseTime was never set, the default is now, which gives zero
            // elapsed time and no problem. Example: a last success 3000 ms ago exceeds 2500, so
            // problem is true.
            var problem = DateTime.UtcNow.Subtract(Model.Get<DateTime>("LastSuccessResponseTime", DateTime.UtcNow)).TotalMilliseconds > ConnectionProblemTimeMls;
            Model.Set("ConnectionProblem", problem);
            // Only a change of state is logged, and only the switch to true raises the metric and
            // the counter, so a long outage is counted once.
            if (lastConnectionProblem != problem) {
                Log.Warn($"Connection problem set {problem}");
                if (problem) {
                    ConnectionProblemMetric = true;
                    CountConnectionProblem++;
                }
            }
        }

        protected void InsertMetric(MwRequest request)
        {
            var report = new PConnectionReport();

            // A disconnect flagged in either the global field or this model is reported once, and
            // both flags are cleared so the next request does not repeat it.
            if (GlobalModelFields.DisconnectMetric || DisconnectMetric) {
                report.Problems.Add(new PConnectionProblem()
                {
                    Name = "Disconnect"
                });
                DisconnectMetric           = false;
                GlobalModelFields.DisconnectMetric = false;
            }

            if (ConnectionProblemMetric) {
                report.Problems.Add(new PConnectionProblem()
                {
                    Name = "ConnectionProblem"
                });
                ConnectionProblemMetric = false;
            }

            // The report is attached only when at least one problem was collected; otherwise the
            // request's ConnectionReport is left untouched.
            if (report.Problems.Count > 0) {
                request.ConnectionReport = report;
            }
        }

        protected virtual void ApplyError(Exception err)
        {
        }

        /// <summary>
        /// Subclasses return false to pause polling; GetBalance then refreshes ResponseLastTime so
        /// that the pause is not taken for a disconnect.
        /// </summary>
        protected virtual bool CheckAvailableBalanceUpdate()
        {
            return true;
        }

        /// <summary>
        /// Проверка соединения - отвечаем за определение дисконнекта (больше 7сек нет ответных данных от сервера)
        /// </summary>
        protected virtual void CheckDisconnect()
        {
            if (_startDisconnectCheck) {
                // Example: a last response at 0 s and a check at 7.2 s give 7.2 ≥ 7, so the client
                // is disconnected. Later checks while the server stays silent call GoToDisconnect
                // again but raise neither the counter nor the metric.
                if (DateTime.UtcNow.Subtract(ResponseLastTime) >= TimeSpan.FromSeconds(WaitResultForDisconnect)) {
                    Log.Error($"Disconnect after timeout {WaitResultForDisconnect} sec.");

                    if (!_isDisconnected) {
                        CountDisconnect++;
                        DisconnectMetric = true;
                    }

                    _isDisconnected = true;
                    GoToDisconnect();
                    return;
                }
            }

            // Reached when checking has not started or a response came within the limit; this ends
            // the episode, so the next timeout counts anew.
            _isDisconnected = false;
        }

        protected virtual void PingLog() {
            Log.Info($"Current ping = [logic={Model.GetInt("Ping", 0)}]");
        }

        protected virtual void GoToDisconnect()
        {
            if (_needGoToDisconnect)
            {
                Settings.Invoke("OnOpenDisconnectWindow");
            }
        }

        /// <summary>
        /// Метод для запроса актуального баланса игрока
        /// </summary>
        protected void GetBalance()
        {
            var gameClient = GameClient;
            // With no client or no connection nothing is sent and ResponseLastTime is not
            // refreshed, so a started disconnect check keeps ageing.
            if (gameClient == null || !gameClient.IsConnected) return;
            
            if (!CheckAvailableBalanceUpdate())
            {
                ResponseLastTime  = DateTime.UtcNow;
                return;
            }

            if (!_startDisconnectCheck)
            {
                // Resetting the timestamp when checking begins measures the first timeout from the
                // first request instead of from construction.
                _startDisconnectCheck = true;
                ResponseLastTime = DateTime.UtcNow;
            }

            RequestBalance();
        }

        protected void RequestBalance()
        {
            Request()
                .TakeUntil(_shutdown)
                .ObserveOnMainThread()
                .Subscribe(res => {
                    try {
                        if (GameClient == null || res == null) {
                            return;
                        }

                        // Any non-null response, even an expired one or one without balances,
                        // resets the disconnect timer.
                        ResponseLastTime = DateTime.UtcNow;
                        if (res.IsExpired) {
                            return;
                        }

                        if (res.Balances == null) {
                            Log.Warn($"res.Balances IS NULL {res}");
                            return;
                        }
                        
                        ApplyResponse(res);
                    }
                    catch (Exception exception) {
                        // Exceptions from ApplyResponse are logged here instead of reaching the
                        // error handler, so they do not call ApplyError.
                        Log.Error($"Balance update error: {exception}, stackTrace: {exception.StackTrace}");
                    }
                }, err => {
                    // StateNotReady means the server did answer, so both the disconnect timer and
                    // the connection-problem timestamp are reset; the error is still logged and
                    // passed to ApplyError.
                    if (err is GameTcpException<PPilotStatus> tcpException &&
                        tcpException.Status == PPilotStatus.StateNotReady) {
                        ResponseLastTime = DateTime.UtcNow;
                        Model.Set("LastSuccessResponseTime", DateTime.UtcNow);
                        Log.Error("Handled StateNotReady, disconnect timer reset");
                    }
                    Log.Error("Fail to update balances " + err.Message);
                    ApplyError(err);
                });
        }

        protected abstract IObservable<MwResponse> Request();
        protected abstract void ApplyResponse(MwResponse res);

        protected virtual void OnForceUpdateGame()
        {
            RequestBalance();
        }

        private void OnPlayersCountChanged()
        {
            // _playersCountLast starts at -1, so the first event with any real count is logged;
            // after that only actual changes are logged.
            if (Model.GetInt("PlayersCount", 0) != _playersCountLast)
            {
                Log.Warn($"Change Players Count {Model.GetInt("PlayersCount", 0)}");
                _playersCountLast = Model.GetInt("PlayersCount", 0);
            }
        }
    }
}
