/*
 * Plays Rocket rounds against a GameServer.RocketGame and its Devices store, reached through a
 * TcpServer or a WebServer on a free loopback port. The constructor pairs the token and builds a
 * game whose every round crashes at CrashKf; one test replaces the game for other timings.
 * StartGame resets the world, starts one server, sets up the client side and waits for the
 * player's FSM. Press sends player 1's device button, and ClickMainButton clicks the web panel.
 * Dispose destroys the objects made by Add, clears the static settings and services the game
 * reads, and stops the servers and the game, so each test starts afresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using Host;
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Games.Common;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using SolreTec;
using SolreTec.Common;
using SolreTec.Common.CustomPlatform;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.RocketGameWL._SRC;
using SolreTec.Lobby;
using SolreTec.RocketGame.AutoSettings;
using SolreTec.RocketGame.RocketInternal;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    // Rocket rounds played by RocketGameMain's FSM and a player's FSM against the game-server
    // stand-in, over TCP (as from the lobby) and web (as the web build starts: the debug scene and
    // its Apply button).
    public class RocketTests : IDisposable
    {
        /// <summary>
        /// The tests take this as place 1's credits before any bet.
        /// </summary>
        private const long StartCredits = 100000;
        // Every round crashes at 1.30 (some 3.5 s into the flight).
        private const long CrashKf = 130;
        /// <summary>
        /// The TCP build's token service key; its hex form is the token paired in the TCP tests.
        /// </summary>
        private static readonly byte[] Key = { 0x52, 0x4f, 0x43, 0x4b, 0x45, 0x54, 0x01, 0x02 };
        // The token of the debug billing that ships (StreamingAssets/DebugBillings/demobill.txt).

        private string _token = Convert.ToHexString(Key);
        /// <summary>
        /// Shared by the game and whichever server a test starts, so credits read here are the
        /// servers' own.
        /// </summary>
        private readonly Devices _devices = new Devices();
        private GameServer.RocketGame _rocket;
        private readonly List<GameObject> _objects = new List<GameObject>();
        private TcpServer _tcp;
        private WebServer _web;

        public RocketTests()
        {
            _devices.Pair(_token);
            // nextCrash always returns CrashKf, so every round ends at the same multiplier.
            _rocket = new GameServer.RocketGame(_devices, betMs: 2500, crashMs: 300, nextCrash: () => CrashKf);
        }

        /// <summary>
        /// Null until a game has set Settings.Model, so the state reads as null before then.
        /// </summary>
        private FSM Player => Settings.Model?.Get<FSM>("P1PlayerFsm");

        private string PlayerState => Player?.CurrentStateName;

        private long Bet => Settings.Model.GetInt("P1Bet");

        private MwBet PilotBet => Settings.Model.Get<MwBet>("P1PilotBet");

        [Fact]
        public void GameEnteredInTheWinPhaseBetsInTheFirstBetPhase()
        {
            // The server's own 3 s crash phase, so the game enters while the round has crashed.
            _rocket.Dispose();
            // Rebuilt without crashMs; the game enters while this round has crashed.
            _rocket = new GameServer.RocketGame(_devices, betMs: 2500, nextCrash: () => CrashKf);
            Assert.True(Until(() => _rocket.State.Phase == RocketPhase.Crash, seconds: 15));
            var round = _rocket.State.Round;
            StartGame(web: false);
            Assert.Equal("Wait", PlayerState);

            PressInNextBetPhase();

            Assert.True(Until(() => PlayerState == "Bet"));
            // The single bet belongs to the round after the crashed one.
            Assert.Equal(round + 1, Assert.Single(_rocket.BetsOf(_token)).Round);
        }

        [Fact]
        public void BetCancelledBeforeTheRoundGivesTheBetBack()
        {
            StartGame(web: false);
            PressInNextBetPhase();
            Assert.True(Until(() => PlayerState == "Bet"));
            // The bet is taken from the credits as soon as it is placed.
            Assert.Equal(StartCredits - Bet, _devices.Credits(_token, 1));
            Assert.True(Until(() => Settings.Model.GetLong("P1BalanceReal") == StartCredits - Bet));

            // A second press during the bet phase cancels the bet.
            Press();

            Assert.True(Until(() => PlayerState == "Ready"));
            Assert.Equal(RocketPhase.Bet, _rocket.State.Phase);
            Assert.Equal(StartCredits, _devices.Credits(_token, 1));
            Assert.Empty(_rocket.BetsOf(_token));
        }

        [Fact]
        public void TakeDuringTheRoundWinsTheBetTimesTheMultiplier()
        {
            StartGame(web: false);
            PressInNextBetPhase();
            // Kf is in hundredths: 103 means 1.03, so a take at this point must pay more than the
            // bet.
            Assert.True(Until(() => PlayerState == "Play" && _rocket.State.Kf >= 103));

            Press();

            Assert.True(Until(() => PlayerState == "Take"));
            Assert.True(PilotBet.Kf > 100);
            // Worked example: a bet of 100 taken at kf 120 wins 100 * 120 / 100 = 120.
            Assert.Equal(Bet * PilotBet.Kf / 100, PilotBet.Win);
            Assert.Equal(StartCredits - Bet + PilotBet.Win, _devices.Credits(_token, 1));
        }

        [Fact]
        public void BetKeptThroughTheCrashIsLost()
        {
            StartGame(web: false);
            PressInNextBetPhase();

            // With no second press, the bet rides to the crash at 1.30 and is lost.
            Assert.True(Until(() => PlayerState == "Lose"));
            Assert.Equal(RocketBetStatus.Lose, Assert.Single(_rocket.BetsOf(_token)).Status);
            Assert.Equal(StartCredits - Bet, _devices.Credits(_token, 1));
            // The crash just seen is the first entry of the history.
            Assert.Equal(CrashKf, _rocket.History[0]);
        }

        [Fact]
        public void BetAfterTheBetPhaseIsRefused()
        {
            StartGame(web: false);
            Assert.True(Until(() => _rocket.State.Phase == RocketPhase.Play && PlayerState == "Wait", seconds: 15));

            // The request goes past the FSM while the round flies, so only the server's phase
            // check refuses it.
            Assert.Equal(MwResponseGameStatus.ErrorWrongState, Assert.IsType<GameTcpException<MwResponseGameStatus>>(BetRequestError(100)).Status);
            Assert.Equal(StartCredits, _devices.Credits(_token, 1));
        }

        [Fact]
        public void AutoTakeTakesAtTheSetMultiplierWithoutAKey()
        {
            StartGame(web: false);
            Assert.True(Until(() => _rocket.State.Phase == RocketPhase.Play, seconds: 15));

            // One auto round that takes at 108, that is 1.08: a bet of 100 wins 108 with no key.
            Settings.Model.Set("P1AutoPlayData", new AutoPlayData { DurationRounds = 1, AutoGrabRate = 108 });

            Assert.True(Until(() => PlayerState == "Take", seconds: 20));
            Assert.Equal(108, PilotBet.Kf);
            Assert.Equal(Bet * 108 / 100, PilotBet.Win);
            Assert.Equal(StartCredits - Bet + PilotBet.Win, _devices.Credits(_token, 1));
        }

        [Fact]
        public void OtherDevicesBetsReachTheBotsWithTheirDeviceNames()
        {
            const string other = "0THER0DEVICE";
            _devices.Pair(other);
            StartGame(web: false);
            Assert.True(Until(() => InBetPhase(), seconds: 15));

            // Another device bets 500 on place 2 during the bet phase.
            Assert.Equal(RocketError.None, _rocket.PlaceBet(other, 2, 500, 0, out _));

            // The bots list names it by the first six characters of its token, its device id and
            // its place.
            var name = $"Device 0THER0-{_devices.IdOf(other)}#2";
            Assert.True(Until(() => Settings.Model.Get<List<RoundBetInfo>>("Bots")?.Any(b => b.Name == name && b.Bet == 500) == true));
        }

        [Fact]
        public void WebPlayerBetsAndTakesWithTheMainButton()
        {
            StartGame(web: true);
            Assert.True(Until(() => InBetPhase() && PlayerState == "Ready", seconds: 15));

            // A bet above the balance comes back as the server's refusal.
            Assert.Equal(MwResponseGameStatus.Error, Assert.IsType<GameTcpException<MwResponseGameStatus>>(BetRequestError(StartCredits + 1)).Status);
            Assert.Equal(StartCredits, _devices.Credits(_token, 1));

            ClickMainButton();

            Assert.True(Until(() => PlayerState == "Bet"));
            Assert.Equal(StartCredits - Bet, _devices.Credits(_token, 1));
            Assert.True(Until(() => PlayerState == "Play" && _rocket.State.Kf >= 103, seconds: 15));

            ClickMainButton();

            Assert.True(Until(() => PlayerState == "Take"));
            Assert.True(PilotBet.Kf > 100);
            Assert.Equal(Bet * PilotBet.Kf / 100, PilotBet.Win);
            Assert.Equal(StartCredits - Bet + PilotBet.Win, _devices.Credits(_token, 1));
        }

        // The game scene as the host builds it: the main, the state updater and the player list of
        // the TCP build (a player per device) or of the web build (one player to start), which the
        // debug scene's Apply opens with the debug billing's token, paired here.
        private void StartGame(bool web)
        {
            // Clears whatever an earlier game left before building this one.
            World.Reset();
            var port = LoopbackServers.FreePort();
            if (web)
            {
                _web = new WebServer(_devices, port, _rocket);
                // Waits for the web server to start before the debug start connects to it.
                _web.StartAsync().Wait();
                // The web build uses the debug billing's token, which is paired here so the server
                // accepts it.
                _token = DebugDataStart.Token;
                _devices.Pair(_token);
                DebugDataStart.Apply(port);
            }
            else
            {
                _tcp = new TcpServer(_devices, _rocket, port);
                _tcp.Start();
                // A single connection on loopback at the chosen port.
                Cfg.AvailableConnectionsOld[Cfg.CurrentUrlType] = new List<ServerDataConnection> { new ServerDataConnection("127.0.0.1", "127.0.0.1", port) };
                GlobalModelFields.Internal.CurrentInternalData = new GameInternalData("crash", "default", true);
                GlobalModelFields.Services.TokenService = new TokenService(ByteString.CopyFrom(Key));
                GlobalModelFields.Services.MacAddressChecker = new MacAddressChecker();
                GlobalModelFields.Services.GamesService = new GamesService();
                // The games list is emptied by field name before Init.
                Scenes.Set(GlobalModelFields.Services.GamesService, "games", new List<GameInfo>());
                GlobalModelFields.Services.GamesService.Init();
                GlobalModelFields.Services.GameClientService = Add<GameClientService>("--GameClientService");
                // A fresh temporary folder for each game's path info.
                Cfg.PathInfoFolder = System.IO.Directory.CreateTempSubdirectory("tests-").FullName;
                Startup.IsLightInitialized = Startup.IsInitializedAll = true;
                Scenes.Register();
                SceneManager.LoadScene("GAME_Rocket");
                EngineLoop.Step(0.02f);
                Add<KeyboardDeviceManager>("Devices");
            }

            // Ready in a bet phase, Wait otherwise.
            Assert.True(Until(() => PlayerState == "Ready" || PlayerState == "Wait", seconds: 15));
            // A key that comes sooner after the panel's first state is taken for a bounce (SPRocketReady).
            Until(() => false, seconds: 0.5);
        }

        // A bet request sent past the player's FSM, and the error that it comes back with.
        private static Exception BetRequestError(long bet)
        {
            Exception error = null;
            // Sent past the FSM, so the server's answer is all that decides it.
            Settings.Model.Get<RocketGameClientRequester>("RocketGameClient")
                .Request(new MwRocketRequest { PlaceBet = new MwBet { Place = 1, Bet = bet } })
                .Subscribe(_ => { }, e => error = e);
            Assert.True(Until(() => error != null));
            return error;
        }

        private T Add<T>(string name) where T : Component
        {
            var obj = new GameObject(name);
            _objects.Add(obj);
            return obj.AddComponent<T>();
        }

        // The web player's panel button, as a pointer clicks it.
        private static void ClickMainButton() => Object.FindObjectsOfType<Button>().Single(b => b.name == "MainButton").OnPointerClick(null);

        private bool InBetPhase()
        {
            var state = _rocket.State;
            // More than 1200 ms must remain in the bet phase, so that a press made now still lands
            // inside it.
            return state.Phase == RocketPhase.Bet && state.EndTime - state.CurrentTime > 1200;
        }

        private void PressInNextBetPhase()
        {
            Assert.True(Until(() => InBetPhase() && PlayerState == "Ready", seconds: 15));
            Press();
        }

        // The player's first button, as the device sends it.
        private void Press()
        {
            Settings.Model.EventManager.Invoke("OnP1DeviceBtn", ECustomInputCode.FirstButton, false);
        }

        private static bool Until(Func<bool> condition, double seconds = 10)
        {
            // Steps 0.02 s frames until the condition holds, for up to 10 seconds by default.
            return LoopbackServers.Until(condition, seconds: seconds, frame: 0.02f);
        }

        public void Dispose()
        {
            // Destroys only the objects made through Add.
            _objects.ForEach(Object.DestroyImmediate);
            // Clears the static services, internal data, startup flag and FSM, so the next test's
            // StartGame sets them again.
            GlobalModelFields.Services.GameClientService = null;
            GlobalModelFields.Internal.CurrentInternalData = null;
            Startup.IsInitializedAll = false;
            Settings.Fsm = null;
            // Stops whichever server was started before disposing of the game they both use.
            _tcp?.Dispose();
            _web?.StopAsync().Wait();
            _rocket.Dispose();
        }
    }
}
