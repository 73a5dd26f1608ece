/*
 * Orders candidate servers from best to worst by resolving their IPs, connecting to each with one
 * shared TCP client and timing ping requests. FindBestServer drives the chain: GetServersToCheck
 * resolves addresses, PingNext pings servers one after another through PingSingleServer, which
 * connects and averages MeasurePingAttempt samples, and PrepareResult sorts the outcome.
 * _resultCheckedServers holds the latest list, so a failure anywhere still returns a usable
 * fallback. Dispose fires _disposeSignal to end pending timers and the outer chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using log4net;
using UniRx;

namespace SolreTec.Common.Internal.Client
{
    public class ServerPingerModule : IDisposable
    {
        private readonly ILog _log = LogManager.GetLogger("PING_CHECKER");
        private readonly PingConfig _config;
        private readonly IpResolveGetter _ipResolveGetter;
        private bool _disposed;
        /// <summary>
        /// Stored by FindBestServer and re-initialised for each server in turn, so servers have to
        /// be pinged one at a time.
        /// </summary>
        private IGameTcpClient<MwRequest, MwResponse> _client;

        /// <summary>
        /// Builds a fresh ping request for every send.
        /// </summary>
        private readonly Func<MwRequest> _pingRequestFunc;

        /// <summary>
        /// Emits once in Dispose. Every TakeUntil on it stops polling, timers and the outer result.
        /// </summary>
        private readonly Subject<Unit> _disposeSignal = new Subject<Unit>();
        /// <summary>
        /// Most recent server list. The error path in FindBestServer uses it to fall back to
        /// resolved servers instead of the raw connections.
        /// </summary>
        private List<ServerAddressData> _resultCheckedServers;

        public ServerPingerModule(
            Func<MwRequest> pingRequestFunc,
            PingConfig config = null)
        {
            _pingRequestFunc = pingRequestFunc ?? throw new ArgumentNullException(nameof(pingRequestFunc));
            _config = config ?? PingConfig.Default;
            _ipResolveGetter = new IpResolveGetter();
        }

        public IObservable<List<ServerAddressData>> FindBestServer(List<ServerDataConnection> connections, IGameTcpClient<MwRequest, MwResponse> client)
        {
            // Argument problems are returned as error observables rather than thrown, so callers
            // see them through the same subscription.
            if (connections == null || connections.Count == 0)
            {
                return Observable.Throw<List<ServerAddressData>>(new Exception("ServerPingerModule connections is null or empty"));
            }

            if (client == null)
            {
                return Observable.Throw<List<ServerAddressData>>(new Exception("ServerPingerModule client is null"));
            }

            if (_disposed)
            {
                return Observable.Throw<List<ServerAddressData>>(new Exception("ServerPingerModule disposed"));
            }

            // Deferred, so the client is stored and PingConnectingMessage is raised only on
            // subscription, once per subscription. The chain's Finally clears the flag again on
            // completion, on error or on Dispose.
            return Observable.Defer(() =>
            {
                _client = client;
                
                GlobalModelFields.Internal.PingConnectingMessage = true;
                
                _log.Info("Starting server ping check");

                return GetServersToCheck(connections)
                    .ObserveOnMainThread()
                    .SelectMany(servers => {
                        _resultCheckedServers = servers ?? BuildFallbackServers(connections);

                        // With one server or none there is nothing to compare, so pinging is
                        // skipped and the entry stays unchecked with ping 0.
                        if (_resultCheckedServers.Count <= 1)
                        {
                            return Observable.Return(_resultCheckedServers);
                        }

                        return PingServers(_resultCheckedServers);
                    })
                    .Select(PrepareResult)
                    .Do(LogSelectedServer)
                    .Catch<List<ServerAddressData>, Exception>(error =>
                    {
                        // Any failure in resolving or pinging ends here. The last known list, or
                        // one built from the connections, is sorted and returned as a normal
                        // result instead of an error.
                        _log.Error($"Ping check failed: {error}");
                        
                        var fallback = PrepareResult(
                                      _resultCheckedServers != null && _resultCheckedServers.Count > 0
                                          ? _resultCheckedServers
                                          : BuildFallbackServers(connections));
                        
                        LogSelectedServer(fallback);
                        
                        return Observable.Return(fallback);
                    })
                    .TakeUntil(_disposeSignal)
                    .Finally(() => GlobalModelFields.Internal.PingConnectingMessage = false);
            });
        }

        private IObservable<List<ServerAddressData>> GetServersToCheck(List<ServerDataConnection> connections)
        {
            return _ipResolveGetter
                .SelectIps(connections, new List<ServerAddressData>())
                .Select(servers =>
                {
                    // A null or empty resolution result falls back to the raw connections, using
                    // each address as its IP.
                    var result = (servers != null && servers.Count > 0)
                        ? servers
                        : BuildFallbackServers(connections);

                    _resultCheckedServers = result;
                    return result;
                });
        }

        private List<ServerAddressData> BuildFallbackServers(List<ServerDataConnection> connections)
        {
            // Fallback entries are unchecked with ping 0, so PrepareResult ranks them as failed
            // and keeps their input order.
            return connections.Select(c => new ServerAddressData
            {
                Data = c,
                Ip = c.Address,
                Ping = 0,
                PingChecked = false,
            }).ToList();
        }

        private IObservable<List<ServerAddressData>> PingServers(List<ServerAddressData> servers)
        {
            if (servers == null || servers.Count == 0)
            {
                return Observable.Return(new List<ServerAddressData>());
            }

            return PingNext(servers, 0);
        }

        /// <summary>
        /// Pings servers strictly in order by recursing after each result. A server whose connect
        /// or ping fails is recorded as checked with ping 0.
        /// </summary>
        private IObservable<List<ServerAddressData>> PingNext(List<ServerAddressData> servers, int serverIndex)
        {
            if (serverIndex >= servers.Count)
            {
                return Observable.Return(servers);
            }

            var server = servers[serverIndex];

            return PingSingleServer(server)
                .Catch<long, Exception>(error =>
                {
                    _log.Info($"Failed to ping {server.Data.Address}: {error.Message}");
                    return Observable.Return(0L);
                })
                .SelectMany(ping =>
                {
                    server.PingChecked = true;
                    server.Ping = ping;

                    _log.Info($"Server {server.Data.Address}: {ping}ms");

                    // Shortcut for the first server: a successful ping below
                    // MainServerPingThreshold (500 ms by default) stops the check and leaves the
                    // rest unchecked. A first ping of 120 ms returns at once; 700 ms or a failure
                    // moves on to index 1.
                    if (serverIndex == 0 && ping > 0 && ping < _config.MainServerPingThreshold)
                    {
                        _log.Info($"Select main server, ping = {ping} < {_config.MainServerPingThreshold}");

                        return Observable.Return(servers);
                    }

                    return PingNext(servers, serverIndex + 1);
                });
        }

        private IObservable<long> PingSingleServer(ServerAddressData server)
        {
            _log.Debug($"Starting ping test for [{server.Data.Address}][{server.Ip}]");

            // The connect has to succeed before sampling starts. A connect timeout propagates to
            // the Catch in PingNext.
            return ConnectToServer(server)
                .SelectMany(_ => MeasurePing(server))
                .Do(avgPing =>
                {
                    _log.Info(avgPing > 0
                        ? $"Average ping for [{server.Data.Address}][{server.Ip}] = {avgPing}ms"
                        : $"No successful pings for [{server.Data.Address}][{server.Ip}]");
                });
        }

        private IObservable<Unit> ConnectToServer(ServerAddressData server)
        {
            // Deferred, so Init runs at subscription, after the previous server's sampling has
            // finished.
            return Observable.Defer(() =>
            {
                _client.Init(new TcpConfig
                {
                    Host = server.Ip,
                    Port = server.Data.Port,
                    DebugMode = Cfg.TestMode
                }, _log);
                
                // Polls every 100 ms until the client reports connected. Polling stops after
                // Dispose and fails with a timeout after ConnectionTimeout (1500 ms by default).
                return Observable.Interval(TimeSpan.FromMilliseconds(100))
                    .TakeUntil(_disposeSignal)
                    .Where(_ => !_disposed && _client.IsConnected())
                    .Take(1)
                    .Select(_ => Unit.Default)
                    .Timeout(TimeSpan.FromMilliseconds(_config.ConnectionTimeout));
            });
        }

        private IObservable<long> MeasurePing(ServerAddressData server)
        {
            var pings = new List<long>();
            // One extra attempt because the first is a warm-up that is never counted. The default
            // of 3 gives 4 sends and at most 3 samples.
            var maxAttempts = _config.PingAttempts + 1;

            // Averages only the positive samples and truncates: 40, 50 and 61 ms give 50. With no
            // successful sample the result is 0, which later ranks the server as failed.
            return MeasurePingAttempt(server, 1, maxAttempts, pings)
                .Select(_ => pings.Count > 0 ? (long)pings.Average() : 0L);
        }

        /// <summary>
        /// Sends attempts one after another, recursing until attemptNumber passes totalAttempts and
        /// filling the shared pings list as it goes.
        /// </summary>
        private IObservable<Unit> MeasurePingAttempt(
            ServerAddressData server,
            int attemptNumber,
            int totalAttempts,
            List<long> pings)
        {
            if (attemptNumber > totalAttempts)
            {
                return Observable.Return(Unit.Default);
            }
            
            var isWarmupPing = attemptNumber == 1;
            // The log index leaves out the warm-up, so attempt 2 is logged as ping[1].
            var logAttemptIndex = attemptNumber - 1;

            // Each send is limited to PingTimeout. A timeout, a send error or an invalid response
            // becomes a 0 ms sample, which is logged but not added.
            var pingObservable = _client.Send(_pingRequestFunc())
                .Select(CalculatePingFromResponse)
                .Timeout(TimeSpan.FromMilliseconds(_config.PingTimeout))
                .Catch<long, Exception>(error =>
                {
                    _log.Info(isWarmupPing
                        ? $"[{server.Ip}] warmup ping = 0ms (error: {error.Message})"
                        : $"[{server.Ip}] ping[{logAttemptIndex}] = 0ms (error: {error.Message})");
                    return Observable.Return(0L);
                })
                .Do(ping =>
                {
                    if (isWarmupPing)
                    {
                        _log.Info($"[{server.Ip}] warmup ping = {ping}ms (not counted)");
                        return;
                    }

                    if (ping > 0)
                    {
                        pings.Add(ping);
                    }

                    _log.Info($"[{server.Ip}] ping[{logAttemptIndex}] = {ping}ms");
                });

            return pingObservable.SelectMany(_ =>
            {
                // Waits PingInterval between attempts but not after the last one. After Dispose
                // the timer ends without emitting, so no further attempt is sent.
                if (attemptNumber < totalAttempts)
                {
                    return Observable.Timer(TimeSpan.FromMilliseconds(_config.PingInterval))
                           .TakeUntil(_disposeSignal)
                           .Select(__ => Unit.Default)
                           .SelectMany(__ => MeasurePingAttempt(server, attemptNumber + 1, totalAttempts, pings));
                }

                return Observable.Return(Unit.Default);
            });
        }

        private long CalculatePingFromResponse(MwResponse response)
        {
            if (response?.Ping == null)
            {
                throw new Exception("Invalid ping response");
            }

            // Ping is the current UTC time minus the time in the response, read as a Windows file
            // time in UTC. A zero or negative difference becomes 0 and counts as a failed sample.
            var clientTime = DateTime.UtcNow;
            var serverTime = DateTime.FromFileTimeUtc((long)response.Ping.Time);
            var pingMs = (long)(clientTime - serverTime).TotalMilliseconds;

            return pingMs > 0 ? pingMs : 0L;
        }

        private List<ServerAddressData> PrepareResult(List<ServerAddressData> servers)
        {
            if (servers == null || servers.Count == 0)
            {
                _resultCheckedServers = new List<ServerAddressData>();
                return _resultCheckedServers;
            }

            // Stable three-level sort: successful servers (checked, positive ping) come first,
            // ordered by ping ascending, then by original index. For [A unchecked, B 80 ms, C 40
            // ms, D failed] the result is [C, B, A, D].
            _resultCheckedServers = servers
                .Select((server, index) => new { Server = server, Index = index, IsSuccess = server.PingChecked && server.Ping > 0 })
                .OrderByDescending(x => x.IsSuccess)
                .ThenBy(x => x.IsSuccess ? x.Server.Ping : long.MaxValue)
                .ThenBy(x => x.Index)
                .Select(x => x.Server)
                .ToList();
            
            return _resultCheckedServers;
        }
        
        private void LogSelectedServer(List<ServerAddressData> servers)
        {
            if (servers == null || servers.Count == 0)
            {
                _log.Warn("No servers available after ping check");
                return;
            }

            // The first entry after sorting is treated as the selected server.
            var selectedServer = servers[0];
            _log.Info($"Selected server: {selectedServer.Data.Address} ({selectedServer.Ping}ms)");
        }

        public void Dispose()
        {
            // Repeat calls do nothing, so the subject is signalled and completed exactly once.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            // Cleared here directly because the chain's Finally only runs if something subscribed.
            GlobalModelFields.Internal.PingConnectingMessage = false;
            
            _disposeSignal.OnNext(Unit.Default);
            _disposeSignal.OnCompleted();
        }
    }

    /// <summary>
    /// Timeouts and intervals in milliseconds, plus attempt counts and the threshold used by
    /// ServerPingerModule.
    /// </summary>
    public class PingConfig
    {
        public int ConnectionTimeout { get; set; } = 1500;
        public int PingTimeout { get; set; } = 1000;
        public int PingAttempts { get; set; } = 3;
        public int PingInterval { get; set; } = 100;
        public int MainServerPingThreshold { get; set; } = 500;
        public int PingDifferentBetweenMainServer { get; set; } = 200;

        /// <summary>
        /// Returns a new instance on each access, so changes to one default config do not reach
        /// others.
        /// </summary>
        public static PingConfig Default => new PingConfig();
    }
}
