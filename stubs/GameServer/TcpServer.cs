// The game-server stand-in, TCP side: PClientRequest/PClientResponse in the client's
// NativeTcpTransport frames (a 4-byte little-endian length, then a PHTTPPacket whose payload is
// the message). Answers carry the request's trx; pushes (the Rocket state on every tick, to the
// connections subscribed to the Rocket module; the restart game event, to every device's connection)
// carry none.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Google.Protobuf;
using org.ElvoMex.Tools.Internal;
using org.ElvoMex.Tools.Internal.Proto.PHttp;
using ZalmeNo.Internal.Proto.Stellar;

namespace GameServer
{
    public class TcpServer : IDisposable
    {
        private const uint DefaultPlaceCount = 8;

        private readonly Devices _devices;
        private readonly RocketGame _rocket;
        private readonly TcpListener _listener;
        private readonly List<Connection> _connections = new List<Connection>();

        public TcpServer(Devices devices, RocketGame rocket, int port)
        {
            _devices = devices;
            _rocket = rocket;
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Start()
        {
            _listener.Start();
            _rocket.Ticked += PushRocketState;
            new Thread(Accept) { IsBackground = true, Name = "TcpServer" }.Start();
        }

        public void Dispose()
        {
            _rocket.Ticked -= PushRocketState;
            _listener.Stop();
            lock (_connections)
            {
                _connections.ForEach(c => c.Client.Close());
                _connections.Clear();
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var connection = new Connection(_listener.AcceptTcpClient());
                    lock (_connections)
                    {
                        _connections.Add(connection);
                    }

                    new Thread(() => Serve(connection)) { IsBackground = true, Name = "TcpServer-client" }.Start();
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                // The listener was stopped.
            }
        }

        private void Serve(Connection connection)
        {
            var stream = connection.Client.GetStream();
            var header = new byte[4];
            try
            {
                while (true)
                {
                    stream.ReadExactly(header, 0, 4);
                    var message = new byte[BinaryPrimitives.ReadInt32LittleEndian(header)];
                    stream.ReadExactly(message, 0, message.Length);
                    var packet = PHTTPPacket.Parser.ParseFrom(message);
                    var payload = packet.Compression == PHTTPCompressionType.Gzip
                        ? ByteString.CopyFrom(InternalUtils.Decompress(packet.Payload))
                        : packet.Payload;
                    connection.Send(Answer(PClientRequest.Parser.ParseFrom(payload), connection));
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidProtocolBufferException)
            {
                // The client went away, or sent what is not a request.
            }
            finally
            {
                lock (_connections)
                {
                    _connections.Remove(connection);
                }

                connection.Client.Close();
            }
        }

        private PClientResponse Answer(PClientRequest request, Connection connection)
        {
            // The client's token is its device key; the web side knows it as the same key in hex.
            var token = Convert.ToHexString(request.Token.ToByteArray());
            connection.Token = token;
            var pin = _devices.PinOf(token);

            PClientResponse response;
            if (pin != null)
            {
                response = new PClientResponse { Device = new PDevice { Pin = new PDevicePin { Pin = pin } } };
                if (request.Pilot != null)
                {
                    response.Pilot = new PPilotGameResponse { Status = PPilotStatus.AuthError, StatusDescription = "device is not paired" };
                }
            }
            else if (request.Pilot != null)
            {
                response = new PClientResponse { Pilot = AnswerPilot(request.Pilot, token) };
            }
            else if (request.InstantFruitSlot != null || request.DoubleGame != null)
            {
                response = FruitGame.Handle(request, token, _devices);
            }
            else
            {
                response = new PClientResponse();
            }

            if (request.Connection?.Type == PRequestType.Subscribe)
            {
                connection.Subscribe(request.Connection.Modules);
                response.Connection = new PConnection { Type = PRequestType.Subscribe, Modules = { request.Connection.Modules }, Result = PResult.Success };
            }

            if (request.Ping != null)
            {
                response.Ping = new PPing { Time = request.Ping.Time };
            }

            if (request.DeviceNames != null)
            {
                response.DeviceNames = AnswerDeviceNames(request.DeviceNames);
            }

            if (pin == null && response.Balances.Count == 0)
            {
                var placeCount = request.PlayersCount?.PlayerCount > 0 ? request.PlayersCount.PlayerCount : DefaultPlaceCount;
                for (uint place = 1; place <= placeCount; place++)
                {
                    response.Balances.Add(new PBalance { Place = place, Value = (ulong)_devices.Credits(token, place), Currency = Devices.Currency });
                }
            }

            if (response.Status == PStatus.Unspecified)
            {
                response.Status = PStatus.Ok;
            }

            response.Trx = request.Trx;
            return response;
        }

        private PPilotGameResponse AnswerPilot(PPilotGameRequest request, string token)
        {
            var response = new PPilotGameResponse();
            var error = RocketError.None;
            RocketBet bet = null;
            if (request.Bet != null)
            {
                error = _rocket.PlaceBet(token, request.Bet.Place, (long)request.Bet.Bet, (long)request.Bet.Kf, out bet);
            }
            else if (request.UnBet != null)
            {
                error = _rocket.CancelBet(token, request.UnBet.Place, request.UnBet.Id, out bet);
                if (bet != null)
                {
                    response.UnBet = new PPilotUnBet { Id = bet.Id, Place = bet.Place };
                }
            }
            else if (request.Take != null)
            {
                error = _rocket.Take(token, request.Take.Place, request.Take.Id, out bet);
                if (bet != null)
                {
                    response.Take = new PPilotTake { Id = bet.Id, Place = bet.Place, Tick = request.Take.Tick, StateKf = (ulong)bet.Kf, Value = (ulong)bet.Kf };
                }
            }

            response.Status = ToPilotStatus(error);
            response.StatusDescription = error == RocketError.None ? "" : error.ToString();
            if (bet != null && request.UnBet == null)
            {
                response.Bet = ToPilotBet(bet);
            }

            response.State = ToPilotState(_rocket.State);
            response.CurrentBets = ToPilotBets(token);
            response.Bots.AddRange(ToPilotBots(token));
            if (request.HistoryInfo)
            {
                response.History.AddRange(_rocket.History);
            }

            if (request.GameInfo || request.Info != null)
            {
                response.Info = new PPilotInfo
                {
                    Bets = { WebServer.Bets },
                    DefaultBet = WebServer.Bets[0],
                    // The format the web side gives, as the client's web converter turns it into a value format.
                    ValueFormat = WebServer.CreditsFormat.Replace("credits", "Value").Replace("currency", "Cur")
                };
            }

            if (request.Ping != null)
            {
                response.Ping = new PPilotPing { Time = request.Ping.Time };
            }

            return response;
        }

        // The restart game event, to every connection of a device.
        public void PushRestart()
        {
            Push(c => c.Token != null, c => new PClientResponse
            {
                Status = PStatus.Ok,
                Event = new PGameEvent { Restart = new PGameEventRestart { Ok = true } }
            });
        }

        private void PushRocketState()
        {
            var state = ToPilotState(_rocket.State);
            Push(c => c.IsSubscribed(PModule.PGamesPilot), c => new PClientResponse
            {
                Status = PStatus.Ok,
                Pilot = new PPilotGameResponse { Status = PPilotStatus.Ok, State = state, CurrentBets = ToPilotBets(c.Token), Bots = { ToPilotBots(c.Token) } }
            });
        }

        private void Push(Func<Connection, bool> to, Func<Connection, PClientResponse> response)
        {
            List<Connection> connections;
            lock (_connections)
            {
                connections = _connections.Where(to).ToList();
            }

            foreach (var connection in connections)
            {
                try
                {
                    connection.Send(response(connection));
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    // Gone; its reader ends it.
                }
            }
        }

        private PPilotCurrentBets ToPilotBets(string token)
        {
            var bets = new PPilotCurrentBets();
            bets.Bets.AddRange(_rocket.BetsOf(token).Select(ToPilotBet));
            return bets;
        }

        // The round's bets of the other devices, each by its device id; their names come by AnswerDeviceNames.
        private IEnumerable<PPilotBot> ToPilotBots(string token)
        {
            return _rocket.BetsOfOthers(token).Select(bet => new PPilotBot
            {
                Id = _devices.IdOf(bet.Token),
                Place = bet.Place,
                Bet = (ulong)bet.Amount,
                Win = (ulong)bet.Win,
                Kf = (ulong)bet.Kf,
                Round = bet.Round,
                CreatedAt = bet.CreatedAt,
                WinAt = bet.WinAt,
                IsPlayer = true,
                ClientId = PClient.Pilot
            }).ToList();
        }

        // A name per asked device id that the server knows; an unknown id gets none.
        private PDeviceNames AnswerDeviceNames(PDeviceNames request)
        {
            var names = new PDeviceNames();
            foreach (var device in request.DeviceIds)
            {
                var name = _devices.NameOf(device.DeviceId);
                Console.WriteLine($"device names: {device.ClientId} {device.DeviceId} -> {name ?? "(unknown)"}");
                if (name != null)
                {
                    names.DeviceIds.Add(new PDeviceId { ClientId = device.ClientId, DeviceId = device.DeviceId, Name = name });
                }
            }

            return names;
        }

        private static PPilotState ToPilotState(RocketState state)
        {
            return new PPilotState
            {
                Id = state.Round,
                UniqueId = state.Round,
                GameState = state.Phase switch
                {
                    RocketPhase.Bet => PEventGameState.Bet,
                    RocketPhase.Play => PEventGameState.Play,
                    _ => PEventGameState.Win
                },
                Tick = (ulong)state.Tick,
                Value = (ulong)state.Kf,
                TickInterval = RocketGame.TickMs,
                StartTime = state.StartTime,
                CurrentTime = state.CurrentTime,
                EndTime = state.EndTime,
                MultAccel = (float)RocketGame.MultAccel
            };
        }

        private static PPilotBet ToPilotBet(RocketBet bet)
        {
            return new PPilotBet
            {
                Id = bet.Id,
                Place = bet.Place,
                Bet = (ulong)bet.Amount,
                Win = (ulong)bet.Win,
                Kf = (ulong)(bet.Kf > 0 ? bet.Kf : bet.AutoKf),
                StateId = bet.Round,
                Status = bet.Status switch
                {
                    RocketBetStatus.Accept => PPilotBetStatus.Accept,
                    RocketBetStatus.Win => PPilotBetStatus.Win,
                    _ => PPilotBetStatus.Lose
                }
            };
        }

        private static PPilotStatus ToPilotStatus(RocketError error)
        {
            switch (error)
            {
                case RocketError.None:
                    return PPilotStatus.Ok;
                case RocketError.WrongPhase:
                    return PPilotStatus.WrongState;
                case RocketError.BetPlaced:
                    return PPilotStatus.MoreOneBet;
                case RocketError.NoBet:
                    return PPilotStatus.WrongBetState;
                case RocketError.InsufficientBalance:
                    return PPilotStatus.InsufficientBalance;
                default:
                    return PPilotStatus.Error;
            }
        }

        private class Connection
        {
            private readonly object _sendLock = new object();
            private readonly HashSet<PModule> _modules = new HashSet<PModule>();

            public Connection(TcpClient client)
            {
                Client = client;
            }

            public TcpClient Client { get; }

            public string Token { get; set; }

            public void Subscribe(IEnumerable<PModule> modules)
            {
                lock (_modules)
                {
                    _modules.UnionWith(modules);
                }
            }

            public bool IsSubscribed(PModule module)
            {
                lock (_modules)
                {
                    return Token != null && _modules.Contains(module);
                }
            }

            public void Send(PClientResponse response)
            {
                var packet = new PHTTPPacket { Payload = response.ToByteString() }.ToByteArray();
                var frame = new byte[4 + packet.Length];
                BinaryPrimitives.WriteInt32LittleEndian(frame, packet.Length);
                packet.CopyTo(frame, 4);
                lock (_sendLock)
                {
                    Client.GetStream().Write(frame, 0, frame.Length);
                }
            }
        }
    }
}
