/*
 * Runs xunit tests of the game layer inside a stepped engine: the tests build scene objects,
 * models and state machines by hand, then move time with EngineLoop.Step and check what lands in
 * the models. The nested classes supply a one-state player machine, a main state named Ready and a
 * scripted game server, so no test needs a real game. State is shared through statics such as
 * Settings.Model, Settings.Fsm, GlobalModelFields and Cfg.PathInfoFolder, so tests set the ones
 * they read before use. Each test that builds scene objects starts with World.Reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using SolreTec;
using SolreTec.Common;
using SolreTec.Common.Device;
using SolreTec.Common.GameComponents;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.Common.Tools.CacheDeviceNames;
using SolreTec.Lobby.Internal;
using SolreTec.SingleGameCommon.Players;
using UniRx;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;
using Object = UnityEngine.Object;
using ZalmeNo.Internal.Proto.Stellar;

namespace Tests
{
    // The common game layer: devices, players, the disconnect flow, names and balances.
    public class GameLayerTests
    {
        /// <summary>
        /// Player state that sets the first bet on entry and raises the bet index one step on each
        /// release of SecondButton from the player's device.
        /// </summary>
        private sealed class SPReady : AStatePlayerBase
        {
            public SPReady(int playerIndex, DynamicModel model) : base(playerIndex, model)
            {
                AddEnter(() => BetControl.SetFirstBet());
                Bind<ECustomInputCode, bool>("OnDeviceEvent", (key, down) =>
                {
                    // Only the release counts (down is false), so one press and release raises the
                    // index once, not twice.
                    if (!down && key == ECustomInputCode.SecondButton)
                        Cash.BetIndex++;
                });
            }

            public override string StateName => "Init";
        }

        /// <summary>
        /// Player whose state machine holds SPReady alone, built on whatever Settings.Model the
        /// test has set.
        /// </summary>
        private sealed class TablePlayer : PlayerMain
        {
            protected override FSM CreatePlayerFsm(int playerIndex)
            {
                var fsm = new FSM();
                fsm.Add(new SPReady(playerIndex, Settings.Model));
                return fsm;
            }
        }

        /// <summary>
        /// Main state that the disconnect test starts in and expects to come back to.
        /// </summary>
        private sealed class Round : AMainState
        {
            public override string StateName => "Ready";
        }

        // The game server as the updater and the disconnect state see it: silent, or answering.
        private sealed class Server : IGameClient
        {
            /// <summary>
            /// While false, every request fails with a TimeoutException; the disconnect test turns
            /// it on to let the game recover.
            /// </summary>
            public bool Answering;
            /// <summary>
            /// Counts every Request call, including those made through RequestWithSubscribe.
            /// </summary>
            public int Requests;

            public bool IsConnected => true;

            public void DoUpdate(float deltaTime)
            {
            }

            public IObservable<MwResponse> Request(MwRequest req, ByteString trx = null, bool ignoreErrors = false)
            {
                Requests++;
                return Answering ? Observable.Return(new MwResponse { Status = MwResponseGameStatus.Ok }) : Observable.Throw<MwResponse>(new TimeoutException());
            }

            /// <summary>
            /// The subscription arguments are ignored; the call counts and answers exactly as
            /// Request does.
            /// </summary>
            public IObservable<MwResponse> RequestWithSubscribe(MwRequest req, ByteString trx = null, PModule? subscribeModule = null, bool force = false, bool ignoreErrors = false)
            {
                return Request(req, trx, ignoreErrors);
            }

            public void Dispose()
            {
            }
        }

        /// <summary>
        /// The GUID in N format (32 hex digits) makes each folder new, so files saved by one test
        /// are not read by another.
        /// </summary>
        private static string TempFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void KeyOnTheKeyboardDeviceReachesThePlayerFsmAndRaisesTheBet()
        {
            World.Reset();
            Cfg.PathInfoFolder = TempFolder();
            // BetDefault 5 is the first bet that SPReady sets on entry, checked below.
            Settings.Model = new GameModel(new Dictionary<string, object> { { "MaxPlayerCount", 2 }, { "BetDefault", 5 } });
            Settings.Fsm = null;
            var devices = new GameObject("Devices").AddComponent<KeyboardDeviceManager>();
            // One frame lets the keyboard manager start before its devices are read from the
            // global PlayersDevices list.
            EngineLoop.Step(0.02f);
            var device = Settings.GlobalModel.GetList<APlayerDevice>("PlayersDevices").First(d => d.PlayerIndex == 1);
            var player = new GameObject("Player1").AddComponent<TablePlayer>();
            // Gives player 1 the device whose PlayerIndex is 1; the next frame enters SPReady and
            // sets P1Bet to 5.
            player.UpdateDeviceData(1, device);
            EngineLoop.Step(0.02f);
            Assert.Equal(5, Settings.Model.GetInt("P1Bet"));

            // Input is enabled only now; three frames follow so that both the key's press and its
            // release reach SPReady, which acts on the release.
            GlobalModelFields.DeviceInputAvailable = true;
            Keyboard.Press(Key.Q);
            EngineLoop.Step(0.02f);
            EngineLoop.Step(0.02f);
            EngineLoop.Step(0.02f);

            // One step of the bet index takes the bet from 5 to 10.
            Assert.Equal(10, Settings.Model.GetInt("P1Bet"));
            Object.DestroyImmediate(player.gameObject);
            Object.DestroyImmediate(devices.gameObject);
        }

        [Fact]
        public void DisconnectOpensAfterSilenceAndReturnsWhenTheServerAnswers()
        {
            World.Reset();
            Settings.Model = new SimpleModel();
            var server = new Server();
            Settings.Fsm = new FSM();
            Settings.Fsm.Add(new Round());
            Settings.Fsm.Add(new SDisconnect(Settings.Model, server));
            Settings.Fsm.Start("Ready");
            var updater = new LobbyBalanceUpdater(Settings.Model, server, null);

            // A full second of update sends the first balance request, which the silent server
            // fails.
            updater.DoUpdate(1f);
            Assert.Equal(1, server.Requests);
            // Moving the last answer 8 seconds back makes the server look silent, so the next
            // update opens the Disconnect state and turns device input off.
            updater.ResponseLastTime = DateTime.UtcNow.AddSeconds(-8);
            updater.DoUpdate(0.5f);
            Assert.Equal("Disconnect", Settings.Fsm.CurrentStateName);
            Assert.False(GlobalModelFields.DeviceInputAvailable);

            server.Answering = true;
            // At most 52 rounds of 0.1 s of state time (5.2 s in all), each with one 0.02 s frame;
            // the loop stops as soon as the state leaves Disconnect.
            for (var i = 0; i < 52 && Settings.Fsm.CurrentStateName == "Disconnect"; i++)
            {
                Settings.Fsm.DoUpdate(0.1f);
                EngineLoop.Step(0.02f);
            }

            // The answering server brings the machine back to Ready, the state it left, with input
            // on again.
            Assert.Equal("Ready", Settings.Fsm.CurrentStateName);
            Assert.True(GlobalModelFields.DeviceInputAvailable);
            updater.Dispose();
        }

        [Fact]
        public void DeviceNamesAreKeptSavedAndExpireAfterADay()
        {
            Cfg.PathInfoFolder = TempFolder();
            var cache = new DeviceNamesCache(true);
            // An unknown id gives no name and is the only id listed for a names request.
            Assert.Null(cache.GetName(PClient.Mobile, 7));
            Assert.Equal(7ul, cache.GetNotCachedNames().DeviceIds.Single().DeviceId);

            // Once named, id 7 is cached and no id is left to ask for.
            cache.UpdateNameId(PClient.Mobile, 7, "Anna");
            Assert.Equal("Anna", cache.GetName(PClient.Mobile, 7));
            Assert.Empty(cache.GetNotCachedNames().DeviceIds);
            cache.SaveCache();
            // A new cache over the same folder reads the name back from the saved file.
            Assert.Equal("Anna", new DeviceNamesCache(true).GetName(PClient.Mobile, 7));

            var path = DataSaver.CombineEndPoint(Cfg.PathInfoFolder, "idnames.cache");
            // An entry made 25 hours ago, one hour past a day, is written straight to the cache
            // file; a new cache drops it when it loads.
            var old = new DeviceIdName(PClient.Mobile, 8) { DeviceName = "Old", CreatedTime = DateTime.Now.AddHours(-25).ToFileTimeUtc() };
            DataSaver.Save(new List<DeviceIdName> { old }, path, true);
            Assert.Null(new DeviceNamesCache(true).GetName(PClient.Mobile, 8));
        }

        [Fact]
        public void BalanceOffsetChangesTheShownBalanceNotTheRealOne()
        {
            Settings.Model = new GameModel(new Dictionary<string, object> { { "MaxPlayerCount", 2 } });
            var cash = new PlayerContextCash(2, Settings.Model);
            Settings.Model.Set("P2BalanceReal", 1000L);
            Settings.Model.Set("P2Balance", 1000L);

            // An offset of -300 on 1000 shows 700, while BalanceReal stays at 1000.
            cash.BalanceOffsetStorage.ChangeBalanceOffset(1, -300, 2);
            Assert.Equal(700, Settings.Model.GetLong("P2Balance"));
            Assert.Equal(1000, cash.BalanceReal);
            // Setting the offset back to 0 shows the real 1000 again.
            cash.BalanceOffsetStorage.SetBalanceOffset(1, 0, 2);
            Assert.Equal(1000, Settings.Model.GetLong("P2Balance"));
        }

        // A timer that its end callback plays again runs the new time to its end too.
        [Fact]
        public void TimerPlayedAgainFromItsEndCallbackRunsAgain()
        {
            World.Reset();
            var timer = new GameObject("Timer").AddComponent<SimpleTimer>();
            var ends = 0;
            timer.EndCallback = () =>
            {
                // Only the first end replays, so the timer runs twice in all.
                if (++ends == 1)
                    timer.Play(0.5);
            };
            // Two 0.3 s frames make 0.6 s, past the 0.5 s, so the first end fires and replays the
            // timer.
            timer.Play(0.5);
            EngineLoop.Step(0.3f);
            EngineLoop.Step(0.3f);
            Assert.Equal(1, ends);
            // Two more frames pass the replayed 0.5 s and give the second end.
            EngineLoop.Step(0.3f);
            EngineLoop.Step(0.3f);
            Assert.Equal(2, ends);
        }
    }
}
