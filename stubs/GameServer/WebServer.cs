// The game-server stand-in, web side: PWebModuleRequest/Response over HTTP POST and the events websocket;
// the module "crash" plays the Rocket rounds, whose state goes to every events socket on each tick;
// the restart event goes to every events socket when the server's operator asks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using SolreTec.Internal.Proto.GalleNo;

namespace GameServer
{
    public class WebServer
    {
        internal const string CreditsFormat = "{credits:pt(cur,0.01)}{currency}";
        private const uint DefaultPlaceCount = 8;
        private const int CloseWaitMs = 2000;
        internal static readonly ulong[] Bets = { 100, 200, 500, 1000, 2000, 5000, 10000 };

        private readonly Devices _devices;
        private readonly RocketGame _rocket;
        private readonly WebApplication _app;
        private readonly List<EventSocket> _eventSockets = new List<EventSocket>();
        private readonly SignIn _signIn = new SignIn();

        public WebServer(Devices devices, int port, RocketGame rocket = null)
        {
            _devices = devices;
            _rocket = rocket;
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, port));
            _app = builder.Build();
            _app.UseWebSockets();
            _app.Run(Handle);
        }

        public Task StartAsync()
        {
            if (_rocket != null)
            {
                _rocket.Ticked += PushRocketState;
            }

            return _app.StartAsync();
        }

        // Until Ctrl+C or SIGTERM.
        public Task WaitForShutdownAsync()
        {
            return _app.WaitForShutdownAsync();
        }

        public Task StopAsync()
        {
            if (_rocket != null)
            {
                _rocket.Ticked -= PushRocketState;
            }

            return _app.StopAsync();
        }

        // POST {base}/{ApiPath}/{BillingName}/{module}: every module is answered alike;
        // a websocket request is the events client at /v1/events/{BillingName}/{token};
        // POST /auth/otp/{otp,login,register} is the sign-in, in JSON.
        private async Task Handle(HttpContext context)
        {
            if (context.WebSockets.IsWebSocketRequest)
            {
                await KeepOpen(await context.WebSockets.AcceptWebSocketAsync());
                return;
            }

            if (!HttpMethods.IsPost(context.Request.Method))
            {
                context.Response.StatusCode = 404;
                return;
            }

            var body = new MemoryStream();
            await context.Request.Body.CopyToAsync(body);
            if (context.Request.Path.StartsWithSegments("/auth/otp"))
            {
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(AnswerSignIn(context.Request.Path.Value, body.ToArray()).ToJsonString());
                return;
            }

            var response = Answer(PWebModuleRequest.Parser.ParseFrom(body.ToArray()), context.Request.Path.Value ?? "");
            context.Response.ContentType = "application/octet-stream";
            await context.Response.Body.WriteAsync(response.ToByteArray());
        }

        // {phone} → {success, debug: the OTP}; {phone, otp[, token]} → {success, token}.
        private JsonObject AnswerSignIn(string path, byte[] body)
        {
            var request = JsonNode.Parse(body) as JsonObject;
            var phone = (string)request?["phone"];
            if (string.IsNullOrEmpty(phone))
            {
                return new JsonObject { ["success"] = false };
            }

            if (path.EndsWith("/otp"))
            {
                return new JsonObject { ["success"] = true, ["debug"] = _signIn.IssueOtp(phone) };
            }

            var token = _signIn.TokenFor(phone, (string)request["otp"]);
            return new JsonObject { ["success"] = token != null, ["token"] = token };
        }

        private PWebModuleResponse Answer(PWebModuleRequest request, string path)
        {
            var response = new PWebModuleResponse { Trx = request.Trx, Code = 200, ServerTime = RocketGame.Now() };

            var pin = _devices.PinOf(request.Token);
            if (pin != null)
            {
                response.Pin = pin;
                return response;
            }

            var crash = _rocket != null && path.TrimEnd('/').EndsWith("/crash");
            if (crash)
            {
                AnswerRocket(request, response);
            }

            if (request.Method == "init")
            {
                response.Info = new PWebInfo { CreditsFormat = CreditsFormat, DefaultBet = Bets[0], Bets = { Bets } };
            }

            if (request.Method == "init" && !crash)
            {
                // The games the lobby offers.
                response.LobbyModuleState = new PModuleLobbyState
                {
                    EnableGames =
                    {
                        new PModuleLobbyGame { Module = "crash", Game = "default", Old = true },
                        new PModuleLobbyGame { Module = "fruitslot", Game = "default", Old = true },
                        new PModuleLobbyGame { Module = "piggy", Game = "piggy_1", Old = false },
                        new PModuleLobbyGame { Module = "plinko", Game = "plinko_x2", Old = false }
                    }
                };
            }

            response.MultiHandBalances = new PWebMultiHandBalance();
            var placeCount = request.PlaceCount > 0 ? request.PlaceCount : DefaultPlaceCount;
            for (uint place = 1; place <= placeCount; place++)
            {
                response.MultiHandBalances.Balances.Add(new PWebBalance
                {
                    Place = place,
                    Credits = _devices.Credits(request.Token, place),
                    Currency = Devices.Currency
                });
            }

            return response;
        }

        // bet, cancel_bet and take on a place; every answer has the round's state, the device's bets of
        // the round and the history (the oldest first: the client turns it round).
        private void AnswerRocket(PWebModuleRequest request, PWebModuleResponse response)
        {
            var error = RocketError.None;
            switch (request.Method)
            {
                case "bet":
                    error = _rocket.PlaceBet(request.Token, request.Place, (long)request.Bet, request.AutoTakeKf, out _);
                    break;
                case "cancel_bet":
                    error = _rocket.CancelBet(request.Token, request.Place, 0, out _);
                    break;
                case "take":
                    error = _rocket.Take(request.Token, request.Place, 0, out _);
                    break;
            }

            if (error != RocketError.None)
            {
                response.Code = 400;
                response.Error = RocketErrorText(error);
            }

            response.RocketGeneratorState = ToGeneratorState(_rocket.State);
            response.RocketModuleState = new PModuleRocketState();
            response.RocketModuleState.Places.AddRange(_rocket.BetsOf(request.Token).Select(b => new PModuleRocketPlaceState
            {
                Place = b.Place,
                Round = b.Round,
                Bet = b.Amount,
                Kf = b.Kf > 0 ? b.Kf : b.AutoKf,
                Win = b.Win,
                Phase = b.Status switch
                {
                    RocketBetStatus.Accept => PRocketPlacePhases.Bet,
                    RocketBetStatus.Win => PRocketPlacePhases.Win,
                    _ => PRocketPlacePhases.Lose
                }
            }));
        }

        // The texts the client's web converter tells apart.
        private static string RocketErrorText(RocketError error)
        {
            switch (error)
            {
                case RocketError.WrongPhase:
                    return "wrong phase for action";
                case RocketError.BetPlaced:
                    return "bet already placed on this place";
                case RocketError.NoBet:
                    return "no bet placed on this place";
                case RocketError.InsufficientBalance:
                    return "insufficient balance";
                default:
                    return "wrong bet";
            }
        }

        private PRocketGeneratorState ToGeneratorState(RocketState state)
        {
            var generatorState = new PRocketGeneratorState
            {
                Round = state.Round,
                Multi = state.Kf,
                Phase = state.Phase switch
                {
                    RocketPhase.Bet => PRocketGeneratorPhase.PRocketPhaseBet,
                    RocketPhase.Play => PRocketGeneratorPhase.PRocketPhasePlay,
                    _ => PRocketGeneratorPhase.PRocketPhaseWin
                },
                StartPhaseAt = state.StartTime,
                EndPhaseAt = state.EndTime,
                Tick = state.Tick,
                TickInterval = RocketGame.TickMs
            };
            generatorState.History.AddRange(_rocket.History.Reverse());
            return generatorState;
        }

        // The restart event, to every events socket.
        public void PushRestart()
        {
            Push(new PWebModuleEvent { ServerTime = RocketGame.Now(), RestartEvent = new PRestartEvent { Reason = "restart" } });
        }

        private void PushRocketState()
        {
            Push(new PWebModuleEvent { Module = "crash", ServerTime = RocketGame.Now(), RocketGeneratorState = ToGeneratorState(_rocket.State) });
        }

        private void Push(PWebModuleEvent message)
        {
            List<EventSocket> sockets;
            lock (_eventSockets)
            {
                sockets = _eventSockets.ToList();
            }

            var bytes = message.ToByteArray();
            foreach (var socket in sockets)
            {
                _ = socket.SendAsync(bytes);
            }
        }

        // The socket is kept open, with the Rocket state sent to it on every tick, until the client
        // closes it or the server stops.
        private async Task KeepOpen(WebSocket socket)
        {
            var stopping = _app.Lifetime.ApplicationStopping;
            var eventSocket = new EventSocket(socket);
            lock (_eventSockets)
            {
                _eventSockets.Add(eventSocket);
            }

            using (socket)
            using (var unanswered = new CancellationTokenSource())
            using (stopping.Register(() =>
            {
                _ = eventSocket.CloseAsync(WebSocketCloseStatus.EndpointUnavailable, "server stopping");
                unanswered.CancelAfter(CloseWaitMs);
            }))
            {
                var buffer = new byte[4096];
                try
                {
                    while ((await socket.ReceiveAsync(buffer, unanswered.Token)).MessageType != WebSocketMessageType.Close)
                    {
                    }

                    if (socket.State == WebSocketState.CloseReceived && !stopping.IsCancellationRequested)
                    {
                        await eventSocket.CloseAsync(WebSocketCloseStatus.NormalClosure, null);
                    }
                }
                catch (Exception e) when (e is WebSocketException || e is OperationCanceledException)
                {
                    // The client went away without a close, or did not answer the server's in time.
                }
                finally
                {
                    lock (_eventSockets)
                    {
                        _eventSockets.Remove(eventSocket);
                    }
                }
            }
        }

        // One message (or the close) at a time on a socket.
        private class EventSocket
        {
            private readonly WebSocket _socket;
            private readonly SemaphoreSlim _sending = new SemaphoreSlim(1, 1);

            public EventSocket(WebSocket socket)
            {
                _socket = socket;
            }

            public async Task SendAsync(byte[] message)
            {
                await _sending.WaitAsync();
                try
                {
                    if (_socket.State == WebSocketState.Open)
                    {
                        await _socket.SendAsync(message, WebSocketMessageType.Binary, true, CancellationToken.None);
                    }
                }
                catch (Exception e) when (e is WebSocketException || e is ObjectDisposedException)
                {
                    // Closing.
                }
                finally
                {
                    _sending.Release();
                }
            }

            public async Task CloseAsync(WebSocketCloseStatus status, string description)
            {
                await _sending.WaitAsync();
                try
                {
                    await _socket.CloseOutputAsync(status, description, CancellationToken.None);
                }
                catch (Exception e) when (e is WebSocketException || e is ObjectDisposedException)
                {
                    // The client went away.
                }
                finally
                {
                    _sending.Release();
                }
            }
        }
    }
}
