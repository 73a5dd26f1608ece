// The game-server stand-in, web side: PWebModuleRequest/Response over HTTP POST and the events websocket.
using System;
using System.IO;
using System.Net;
using System.Net.WebSockets;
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
        private const string CreditsFormat = "{credits:pt(cur,0.01)}{currency}";
        private const uint DefaultPlaceCount = 8;
        private const int CloseWaitMs = 2000;
        private static readonly ulong[] Bets = { 100, 200, 500, 1000, 2000, 5000, 10000 };

        private readonly Devices _devices;
        private readonly WebApplication _app;

        public WebServer(Devices devices, int port)
        {
            _devices = devices;
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, port));
            _app = builder.Build();
            _app.UseWebSockets();
            _app.Run(Handle);
        }

        public Task StartAsync()
        {
            return _app.StartAsync();
        }

        // Until Ctrl+C or SIGTERM.
        public Task WaitForShutdownAsync()
        {
            return _app.WaitForShutdownAsync();
        }

        // POST {base}/{ApiPath}/{BillingName}/{module}: every module is answered alike;
        // a websocket request is the events client at /v1/events/{BillingName}/{token}.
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
            var response = Answer(PWebModuleRequest.Parser.ParseFrom(body.ToArray()));
            context.Response.ContentType = "application/octet-stream";
            await context.Response.Body.WriteAsync(response.ToByteArray());
        }

        private PWebModuleResponse Answer(PWebModuleRequest request)
        {
            var response = new PWebModuleResponse { Trx = request.Trx, Code = 200 };

            var pin = _devices.PinOf(request.Token);
            if (pin != null)
            {
                response.Pin = pin;
                return response;
            }

            if (request.Method == "init")
            {
                response.Info = new PWebInfo { CreditsFormat = CreditsFormat, DefaultBet = Bets[0], Bets = { Bets } };
                // The games GamesService.UpdateGames enables.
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

        // The client reads only billing, jackpot and community events, which this stand-in has none of:
        // the socket is kept open until the client closes it or the server stops.
        private async Task KeepOpen(WebSocket socket)
        {
            var stopping = _app.Lifetime.ApplicationStopping;
            using (socket)
            using (var unanswered = new CancellationTokenSource())
            using (stopping.Register(() =>
            {
                socket.CloseOutputAsync(WebSocketCloseStatus.EndpointUnavailable, "server stopping", CancellationToken.None);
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
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                    }
                }
                catch (Exception e) when (e is WebSocketException || e is OperationCanceledException)
                {
                    // The client went away without a close, or did not answer the server's in time.
                }
            }
        }
    }
}
