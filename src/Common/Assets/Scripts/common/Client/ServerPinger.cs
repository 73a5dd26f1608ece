/*
 * Picks the server to connect to by resolving the configured addresses for a UrlType, pinging the
 * candidates in turn over a shared TCP client, and choosing the first server or a clearly faster
 * one. FindBestServer drives the flow: GetServersToCheck resolves IPs, PingServers walks the list,
 * and each PingSingleServer first connects and then averages several timed requests. Every outcome
 * goes through HandleResult, which clears the PingConnectingMessage flag and either saves the
 * chosen server to a file or deletes that file. The client passed to FindBestServer is stored in
 * _client and re-initialised for each server, so only one check runs at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using log4net;
using SolreTec.Common.Internal.Middleware;
using UniRx;

namespace SolreTec.Common.Internal.Client
{
    public class ServerPinger : IDisposable
    {
        private readonly PingConfig _config;
        private readonly ILog _log = LogManager.GetLogger("PING_CHECKER");
        private readonly IpResolveGetter _ipResolveGetter;
        private readonly CompositeDisposable _disposables = new CompositeDisposable();
        private ServerAddressData _loadedData;
        private bool _disposed;
        /// <summary>
        /// Set on every FindBestServer call and re-initialised by ConnectToServer for each
        /// candidate, so it only ever points at the server being measured.
        /// </summary>
        private IGameTcpClient<MwRequest, MwResponse> _client;
        /// <summary>
        /// Builds a fresh request for each ping; MeasurePing reads the server's timestamp back from
        /// the response's Ping.Time.
        /// </summary>
        private Func<MwRequest> _pingRequestFunc;

        public ServerPinger(Func<MwRequest> pingRequestFunc, PingConfig config = null)
        {
            _pingRequestFunc = pingRequestFunc;
            _config = config ?? PingConfig.Default;
            _ipResolveGetter = new IpResolveGetter();
            _loadedData = LoadSavedServer();
        }

        /// <summary>
        /// The work is deferred: nothing is resolved or pinged until the returned observable is
        /// subscribed. Errors in the pipeline are not passed on; the subscriber instead gets the
        /// fallback server followed by completion.
        /// </summary>
        public IObservable<ServerAddressData> FindBestServer(
            UrlType urlType,
            IGameTcpClient<MwRequest, MwResponse> client,
            bool loadSaved = true)
        {
            // The client is stored before the disposed check, so it is replaced even when the call
            // fails with ObjectDisposedException.
            _client = client;
            if (_disposed)
                return Observable.Throw<ServerAddressData>(new ObjectDisposedException(nameof(ServerPinger)));

            return Observable.Create<ServerAddressData>(observer =>
            {
                GlobalModelFields.Internal.PingConnectingMessage = true;
                _log.Info("Starting server ping check");

                return GetServersToCheck(urlType, loadSaved)
                    .SelectMany(servers =>
                    {
                        if (servers.Count == 0)
                        {
                            _log.Error("No servers available");
                            return Observable.Return(GetFallbackServer(urlType));
                        }

                        // A single candidate is returned without being pinged, so HandleResult
                        // sees whatever Ping value it already carries. With two or more, the first
                        // entry is treated as the main server.
                        return servers.Count == 1
                            ? Observable.Return(servers.First())
                            : PingServers(servers, servers.First());
                    })
                    .ObserveOnMainThread()
                    .Subscribe(
                        bestServer =>
                        {
                            HandleResult(bestServer, urlType);
                            observer.OnNext(bestServer);
                            observer.OnCompleted();
                        },
                        error =>
                        {
                            _log.Error($"Ping check failed: {error}");
                            var fallback = GetFallbackServer(urlType);
                            HandleResult(fallback, urlType);
                            observer.OnNext(fallback);
                            observer.OnCompleted();
                        }
                    );
            });
        }

        private IObservable<List<ServerAddressData>> GetServersToCheck(UrlType urlType, bool loadSaved)
        {
            var dataList = Cfg.AvailableConnectionsOld[urlType];
            return _ipResolveGetter.SelectIps(dataList, new List<ServerAddressData>())
                .Select(servers =>
                {
                    if (servers == null || servers.Count == 0)
                    {
                        return new List<ServerAddressData>();
                    }
                    return servers;
                });
        }

        /// <summary>
        /// Servers are checked one after another through the recursive checkNext, and each call
        /// starts only after the previous ping ends. Checking them in parallel is not possible
        /// because they all share _client.
        /// </summary>
        private IObservable<ServerAddressData> PingServers(List<ServerAddressData> servers, ServerAddressData mainServer)
        {
            return Observable.Create<ServerAddressData>(observer =>
            {
                int serverIndex = 0;
                ServerAddressData bestServer = null;

                Action checkNext = null;
                checkNext = () =>
                {
                    // The list is exhausted with no early pick. The main server stays the choice
                    // unless it could not be measured, or another server beats it by more than
                    // PingDifferentBetweenMainServer. For example, main 120 ms, best 70 ms and a
                    // threshold of 30 give a difference of 50, so the best server wins. With main
                    // 90 ms the difference is 20, and main is kept.
                    if (serverIndex >= servers.Count)
                    {
                        var result = mainServer;
                        if (mainServer.Ping == 0 && bestServer != null && bestServer.Ping > 0)
                        {
                            _log.Info($"Main server ping = 0, choose bestServer={bestServer.Ping}");
                            result = bestServer;
                        }
                        else if (bestServer != null
                                 && bestServer.Data.Address != mainServer.Data.Address
                                 && mainServer.Ping - bestServer.Ping > _config.PingDifferentBetweenMainServer)
                        {
                            _log.Info($"BestServer = {bestServer.Ip}: {bestServer.Ping}>{mainServer.Ping} on {_config.PingDifferentBetweenMainServer}");
                            result = bestServer;
                        }
                        _log.Info("Choosing best server = " + result.Ip);
                        observer.OnNext(result);
                        observer.OnCompleted();
                        return;
                    }

                    var server = servers[serverIndex++];
                    PingSingleServer(server).Subscribe(
                        ping =>
                        {
                            server.Ping = ping;
                            _log.Info($"Server {server.Data.Address}: {ping}ms");

                            // This is the short-circuit for the main server. If it answers within
                            // (0, MainServerPingThreshold), the remaining servers are never
                            // pinged.
                            if (server.Data.Address == servers[0].Data.Address && ping > 0
                             && ping < _config.MainServerPingThreshold)
                            {
                                _log.Info($"Select main server, ping = {ping} < {_config.MainServerPingThreshold}");
                                bestServer = server;
                                observer.OnNext(server);
                                observer.OnCompleted();
                                return;
                            }
                            
                            // A ping of 0 means no valid sample and is never recorded as best;
                            // among positive pings, the lowest wins.
                            if (ping > 0 && (bestServer == null || ping < bestServer.Ping))
                                bestServer = server;
                            
                            checkNext();
                        },
                        error =>
                        {
                            _log.Info($"Failed to ping {server.Data.Address}: {error.Message}");
                            server.Ping = 0;
                            checkNext();
                        }
                    );
                };

                checkNext();
                return Disposable.Empty;
            });
        }

        /// <summary>
        /// Produces one number per server: the average round-trip in ms, or 0 when no sample
        /// succeeded.
        /// </summary>
        private IObservable<long> PingSingleServer(ServerAddressData server)
        {
            _log.Debug($"Starting ping test for [{server.Data.Address}][{server.Ip}]");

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
            // Re-pointing the shared client at this server's IP and port is the step that forces
            // the sequential checking in PingServers.
            _client.Init(new TcpConfig
            {
                Host = server.Ip,
                Port = server.Data.Port,
                DebugMode = Cfg.TestMode
            }, _log);

            // Polls IsConnected every 100 ms and emits once it first reports true. If that does
            // not happen within ConnectionTimeout, Timeout raises an error, which PingServers
            // treats as ping 0.
            return Observable.Interval(TimeSpan.FromMilliseconds(100))
                .Select(_ => _client.IsConnected())
                .Where(x => x)
                .Take(1)
                .Select(_ => Unit.Default)
                .Timeout(TimeSpan.FromMilliseconds(_config.ConnectionTimeout));
        }

        private IObservable<long> MeasurePing(ServerAddressData server)
        {
            return Observable.Create<long>(observer =>
            {
                var pings = new List<long>();
                int attemptCount = 0;
                // One extra send is added as a warm-up whose result is discarded. For example,
                // PingAttempts = 3 gives 4 sends, and only sends 2 to 4 can be counted.
                int totalAttempts = _config.PingAttempts + 1;
    
                Action sendNextPing = null;
                sendNextPing = () =>
                {
                    if (attemptCount >= totalAttempts)
                    {
                        // Only positive samples are in the list, and the mean is truncated to
                        // long. For example, samples 40, 51 and a failed one give (40 + 51) / 2 =
                        // 45.5, which becomes 45. No samples give 0.
                        long result = pings.Count > 0 ? (long)pings.Average() : 0;
                        observer.OnNext(result);
                        observer.OnCompleted();
                        return;
                    }
        
                    int currentAttempt = attemptCount + 1;
                    bool isWarmupPing = currentAttempt == 1;
                    attemptCount++;

                    _client.Send(_pingRequestFunc())
                        .Select(response =>
                        {
                            // A missing or zero timestamp becomes an error, so that attempt is
                            // logged as 0 ms and nothing is added to the list.
                            if (response.Ping == null || response.Ping.Time == 0)
                                throw new Exception("Invalid ping response");
            
                            var now = DateTime.Now;
                            // The response time is read as a Windows file time and compared with
                            // local DateTime.Now. The sample is therefore one-way latency plus any
                            // clock offset between client and server, not a true round trip.
                            var serverTime = DateTime.FromFileTime((long)response.Ping.Time);
                            return (long)(now - serverTime).TotalMilliseconds;
                        })
                        .Timeout(TimeSpan.FromMilliseconds(_config.PingTimeout))
                        .Subscribe(
                            ping =>
                            {
                                if (isWarmupPing)
                                {
                                    _log.Info($"[{server.Ip}] warmup ping = {ping}ms (not counted)");
                                }
                                else
                                {
                                    if (ping > 0)
                                        pings.Add(ping);
                                    _log.Info($"[{server.Ip}] ping[{currentAttempt - 1}] = {ping}ms");
                                }
                    
                                // The next send waits PingInterval, except after the last attempt,
                                // when sendNextPing runs at once to emit the average.
                                if (currentAttempt < totalAttempts)
                                    Observable.Timer(TimeSpan.FromMilliseconds(_config.PingInterval))
                                        .Subscribe(_ => sendNextPing());
                                else
                                    sendNextPing();
                            },
                            error =>
                            {
                                _log.Info(isWarmupPing
                                    ? $"[{server.Ip}] warmup ping = 0ms (error: {error.Message})"
                                    : $"[{server.Ip}] ping[{currentAttempt - 1}] = 0ms (error: {error.Message})");
                    
                                if (currentAttempt < totalAttempts)
                                    Observable.Timer(TimeSpan.FromMilliseconds(_config.PingInterval))
                                        .Subscribe(_ => sendNextPing());
                                else
                                    sendNextPing();
                            }
                        );
                };

                sendNextPing();
                return Disposable.Empty;
            });
        }

        /// <summary>
        /// The urlType argument is not read here. A server with a positive ping is saved as the
        /// best server. Anything else, including a fallback or null, deletes the saved file.
        /// </summary>
        private void HandleResult(ServerAddressData server, UrlType urlType)
        {
            GlobalModelFields.Internal.PingConnectingMessage = false;
            if (server != null && server.Ping > 0)
            {
                SaveBestServer(server);
                _log.Info($"Selected server: {server.Data.Address} ({server.Ping}ms)");
            }
            else
            {
                RemoveSavedServer();
                _log.Warn("Using fallback server: " + server?.Data.Address);
            }
        }

        private ServerAddressData GetFallbackServer(UrlType urlType)
        {
            // The fallback is the first configured connection, and its Ip is set to the configured
            // address without any resolving.
            var config = Cfg.AvailableConnectionsOld[urlType];
            var fallback = config.FirstOrDefault();
            return new ServerAddressData
            {
                Data = fallback,
                Ip = fallback.Address
            };
        }

        private ServerAddressData LoadSavedServer()
        {
            var path = GetSavePath();
            return DataSaver.IsExists(path) 
                ? DataSaver.Load<ServerAddressData>(path, false) 
                : null;
        }

        private void SaveBestServer(ServerAddressData server)
        {
            DataSaver.Save(server, GetSavePath(), false);
        }

        private void RemoveSavedServer()
        {
            DataSaver.Remove(GetSavePath());
        }

        /// <summary>
        /// Save, load and remove all build the same path from Cfg.PathInfoFolder, so they act on
        /// the same best_server.txt.
        /// </summary>
        private string GetSavePath()
        {
            return DataSaver.CombineEndPoint(Cfg.PathInfoFolder, "best_server.txt");
        }

        public void Dispose()
        {
            // Repeated calls do nothing. After disposal, FindBestServer fails immediately, and the
            // global connecting flag is cleared in case a check was still showing it.
            if (_disposed) return;

            _disposed = true;
            GlobalModelFields.Internal.PingConnectingMessage = false;
            _disposables.Dispose();
        }
    }
}
