/*
 * The constructor saves global state and then overwrites it: local server off, startup flags set,
 * fruit-slot internal data, and a token and client service if none exist. It pairs the token with
 * an in-process TCP server on a free port and points the first old-protocol connection at that
 * port. It also swaps FruitGame.Random for a queue of rigged draws; Dispose puts the saved values
 * back. Each test loads the scene and seats player 1's keyboard device. It presses buttons by
 * stepping frames, then waits with Until. Step and Until record every player-FSM state they see.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FruitSlots._SRC;
using FruitSlots._SRC.Field;
using FruitSlots._SRC.FSM_Fruit;
using FruitSlots._SRC.FSM_PlayerFruit;
using GameServer;
using Host;
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;
using SolreTec;
using SolreTec.Common;
using SolreTec.Common.CustomPlatform;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Client;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZalmeNo.Internal.Proto.Stellar;
using Object = UnityEngine.Object;

namespace Tests
{
    // The Fruit slot played by player 1 over TCP against the game-server stand-in in process, in the
    // game scene as the host builds it; the buttons go through the player's device. The server's
    // draws are rigged.
    public class FruitTests : IDisposable
    {
        // Server sectors: 19 stops on a plain Apple sector (reel sector 4), 23 on a Mango one (reel sector 0).
        private const int AppleSector = 19;
        /// <summary>
        /// Used by the losing round: reel sector 0 lights up while the apples bet on pay nothing.
        /// </summary>
        private const int MangoSector = 23;

        /// <summary>
        /// Objects created through Root, destroyed in Dispose.
        /// </summary>
        private readonly List<GameObject> _roots = new List<GameObject>();
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the values from before
        /// the constructor changes them.
        /// </summary>
        private readonly bool _localServerWas = GlobalModelFields.LocalServerEnable;
        private readonly bool _initializedWas = Startup.IsInitializedAll;
        private readonly GameInternalData _internalDataWas = GlobalModelFields.Internal.CurrentInternalData;
        /// <summary>
        /// The shared connection object itself; only its Port is swapped, and Dispose restores it.
        /// </summary>
        private readonly ServerDataConnection _connection = Cfg.AvailableConnectionsOld[Cfg.CurrentUrlType][0];
        private readonly int _portWas;
        private readonly GameObject _clientService;
        private readonly Devices _devices = new Devices();
        private readonly GameServer.RocketGame _rocket;
        private readonly TcpServer _server;
        private readonly RiggedRandom _random = new RiggedRandom();
        private readonly string _token;
        private ReelSector[] _sectors;
        private APlayerDevice _device;
        /// <summary>
        /// Player-FSM state names in the order seen, with consecutive repeats dropped, so a state
        /// that lasts only a few frames can still be checked after it has passed.
        /// </summary>
        private readonly List<string> _playerStates = new List<string>();

        /// <summary>
        /// Next(min, max) returns queued values first, with no check against the range, and falls
        /// back to real random draws once the queue is empty; other overloads are not rigged.
        /// </summary>
        private sealed class RiggedRandom : System.Random
        {
            public readonly Queue<int> Values = new Queue<int>();

            public override int Next(int minValue, int maxValue) => Values.Count > 0 ? Values.Dequeue() : base.Next(minValue, maxValue);
        }

        public FruitTests()
        {
            // ??= keeps a folder that is already set; otherwise each run gets a unique temp
            // folder.
            Cfg.PathInfoFolder ??= Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
            GlobalModelFields.LocalServerEnable = false;
            Startup.IsLightInitialized = Startup.IsInitializedAll = true;
            GlobalModelFields.Internal.CurrentInternalData = new GameInternalData("fruitslot", "default", true);
            // If no token service exists, one is made with a random 16-byte GUID token; that
            // token's hex is the account paired below.
            GlobalModelFields.Services.TokenService ??= new TokenService(ByteString.CopyFrom(Guid.NewGuid().ToByteArray()));
            GlobalModelFields.Services.MacAddressChecker ??= new MacAddressChecker();
            // _clientService is set only when this fixture makes the service, so Dispose destroys
            // only what it created.
            if (GlobalModelFields.Services.GameClientService == null)
            {
                _clientService = new GameObject("--GameClientService");
                GlobalModelFields.Services.GameClientService = _clientService.AddComponent<GameClientService>();
            }

            _token = Convert.ToHexString(GlobalModelFields.Services.TokenService.Token.ToByteArray());
            _devices.Pair(_token);
            _rocket = new GameServer.RocketGame(_devices);
            _server = new TcpServer(_devices, _rocket, LoopbackServers.FreePort());
            _server.Start();
            _portWas = _connection.Port;
            // The client reaches the in-process server because the connection it uses now carries
            // the server's port.
            _connection.Port = _server.Port;
            FruitGame.Random = _random;
        }

        public void Dispose()
        {
            foreach (var root in _roots)
                Object.DestroyImmediate(root);
            if (_clientService != null)
                Object.DestroyImmediate(_clientService);
            _server.Dispose();
            _rocket.Dispose();
            _connection.Port = _portWas;
            // A fresh, unseeded Random takes the place of the rigged one, not the instance from
            // before the test.
            FruitGame.Random = new System.Random();
            GlobalModelFields.LocalServerEnable = _localServerWas;
            Startup.IsInitializedAll = _initializedWas;
            GlobalModelFields.Internal.CurrentInternalData = _internalDataWas;
        }

        [Fact]
        public void BetsOnFruitsSpinAfterTheCountdownAndTheDrawnFruitIsPaid()
        {
            StartGame();
            var timer = new List<int>();
            var timerAtSpin = -1;
            Settings.Model.EventManager.Bind<int>("OnRoundTimerTimeChanged", time => timer.Add(time));
            // Takes the last countdown value seen when the reels start, which shows the spin
            // begins at 0.
            Settings.Model.EventManager.Bind("OnReelsStart", () => timerAtSpin = timer.LastOrDefault());

            _random.Values.Enqueue(AppleSector);
            // The first press bets one on the sector that starts out selected (symbol 0 in the
            // result). Three scrolls down reach the apple (symbol 3), which gets two bets. At 10
            // each, that is 30.
            Click(ECustomInputCode.FirstButton);
            Scroll(ECustomInputCode.ScrollMoveDown, 3);
            Click(ECustomInputCode.FirstButton);
            Click(ECustomInputCode.FirstButton);
            Assert.Equal(3, Settings.Model.GetInt("P1TotalBetCount"));
            Scroll(ECustomInputCode.ScrollMoveUp, 4);
            // Four scrolls up from the apple reach the play sector.
            Assert.Equal(AStatePlayerBaseFruit.PLAY_SECTOR, Settings.Model.GetInt("P1SelectSector"));
            Click(ECustomInputCode.FirstButton);
            Assert.Equal("BetReady", PlayerFsm().CurrentStateName);

            Assert.True(Until(() => Settings.Fsm.CurrentStateName == "Win"));
            Assert.Equal(new[] { 3, 2, 1, 0 }, timer);
            Assert.Equal(0, timerAtSpin);
            var state = Settings.Model.Get<PInstantFruitSlotState>("State");
            // The rigged server sector 19 is reported as drawn, and on the reels it shows as
            // sector 4.
            Assert.Equal(new[] { (uint)AppleSector }, state.Sectors);
            Assert.Equal(new[] { 4 }, WinSectors());

            var bet = state.Bets.Single();
            Assert.Equal(80, bet.TotalWin);
            // Symbol 0 pays 0; the 2 apple bets pay 2 × 10 × 4 = 80, as the tooltip shows.
            Assert.Equal(new[] { (0, 1u, 0L), (3, 2u, 80L) }, bet.Places.Select(p => (p.Symbol, p.BetCount, p.Win)).OrderBy(p => p.Symbol));
            Assert.True(Until(() => PlayerFsm().CurrentStateName == "WinState"));
            Assert.Equal(80, Settings.Model.GetLong("P1Win"));
            Assert.Equal("2 x 10 x4 = 80", Tooltip().text);
            Assert.Equal(100000 - 30 + 80, _devices.Credits(_token, 1));
            Assert.True(Until(() => PlayerFsm().CurrentStateName == "Ready" && Settings.Fsm.CurrentStateName == "Ready"));
            // 100000 − 30 + 80 = 100050.
            Assert.Equal(100050, Settings.Model.GetLong("P1Balance"));
        }

        [Fact]
        public void ALosingRoundPaysNothing()
        {
            StartGame();
            _random.Values.Enqueue(MangoSector);
            BetOnApplesAndPlay(2);

            Assert.True(Until(() => PlayerFsm().CurrentStateName == "Lose"));
            Assert.Equal(new[] { 0 }, WinSectors());
            Assert.Equal(0, Settings.Model.Get<PInstantFruitSlotState>("State").Bets.Single().TotalWin);
            // Two apple bets at 10 cost 20, and nothing comes back.
            Assert.Equal(100000 - 20, _devices.Credits(_token, 1));
            Assert.True(Until(() => PlayerFsm().CurrentStateName == "Ready"));
            // The balance in the model changes later than the server account, so the test waits
            // for it.
            Assert.True(Until(() => Settings.Model.GetLong("P1Balance") == 100000 - 20));
        }

        [Fact]
        public void RiskGameDoublesOnARightGuessAndLosesTheWinOnAWrongOne()
        {
            StartGame();
            var cards = new List<int>();
            Settings.Model.EventManager.Bind<int>("OnP1DoubleTargetValue", card => cards.Add(card));
            _random.Values.Enqueue(AppleSector);
            BetOnApplesAndPlay(2);
            // The 80 win of 2 apples must be shown before the double press opens the risk game.
            Assert.True(Until(() => PlayerFsm().CurrentStateName == "Play" && Settings.Model.GetLong("P1Win") == 80));
            DoubleClick();
            Assert.Equal("ReadyHilo", PlayerFsm().CurrentStateName);
            Assert.Equal(AStatePlayerBaseFruit.TAKE_RISK_SECTOR, Settings.Model.GetInt("P1SelectSector"));

            // Small, and the server doubles: the card shown is small.
            _random.Values.Enqueue(1);
            // From the take-risk sector, two scrolls up reach small.
            Scroll(ECustomInputCode.ScrollMoveUp, 2);
            Assert.Equal(AStatePlayerBaseFruit.RISK_SMALL_SECTOR, Settings.Model.GetInt("P1SelectSector"));
            DoubleClick();
            Assert.True(Until(() => PlayerFsm().CurrentStateName == "ReadyHilo"));
            // RiskWin can be left between polls, so it is looked for in the recorded states rather
            // than the current one.
            Assert.Contains("RiskWin", _playerStates);
            Assert.InRange(cards.Single(), 1, 7);
            Assert.Equal(160, Settings.Model.GetLong("P1Win"));
            // The 80 win is credited, the 80 stake taken and 160 paid: 100000 − 20 + 80 − 80 + 160
            // = 100140.
            Assert.Equal(100000 - 20 + 80 - 80 + 160, _devices.Credits(_token, 1));

            // Big, and the server takes the stake: the card shown is small again, the win is gone.
            _random.Values.Enqueue(0);
            // Cleared so the RiskLose check sees only the second guess.
            _playerStates.Clear();
            Scroll(ECustomInputCode.ScrollMoveUp, 1);
            Assert.Equal(AStatePlayerBaseFruit.RISK_BIG_SECTOR, Settings.Model.GetInt("P1SelectSector"));
            DoubleClick();
            Assert.True(Until(() => PlayerFsm().CurrentStateName == "Ready"));
            Assert.Contains("RiskLose", _playerStates);
            Assert.InRange(cards[1], 1, 7);
            Assert.Equal(0, Settings.Model.GetLong("P1Win"));
            // The 160 staked is lost, which leaves 99980.
            Assert.Equal(100000 - 20 + 80 - 80 + 160 - 160, _devices.Credits(_token, 1));
            Assert.True(Until(() => Settings.Model.GetLong("P1BalanceReal") == 100000 - 20 + 80 - 80 + 160 - 160));
        }

        [Fact]
        public void BetAboveTheBalanceIsRefused()
        {
            StartGame();
            // Adds the difference between 15 and the current credits, so the account ends at
            // exactly 15 whatever it held.
            _devices.AddCredits(_token, 1, 15 - _devices.Credits(_token, 1));
            // Asks the game to fetch the balance again; the test waits until the model shows 15.
            Settings.Model.EventManager.Invoke("OnForceUpdateGame");
            Assert.True(Until(() => Settings.Model.GetLong("P1Balance") == 15));

            Click(ECustomInputCode.FirstButton);
            Assert.Equal(1, Settings.Model.GetInt("P1TotalBetCount"));
            // A second 10 bet would make 20 of the 15 available, so the player goes to Error and
            // the count stays at 1.
            Click(ECustomInputCode.FirstButton);
            Assert.Equal("Error", PlayerFsm().CurrentStateName);
            Assert.True(Settings.Model.GetBool("P1ErrorVisible"));
            Assert.Equal(1, Settings.Model.GetInt("P1TotalBetCount"));

            Assert.True(Until(() => PlayerFsm().CurrentStateName == "Ready"));
            Assert.Equal(1, Settings.Model.GetInt("P1SelectSector"));
            // The refused round never played, so the account still holds 15.
            Assert.Equal(15, _devices.Credits(_token, 1));
        }

        // The game scene as the host builds it; its player list seats the keyboard devices.
        private void StartGame()
        {
            // Registers the scenes and loads the game scene; one frame lets its objects start
            // before their private reel sectors are read.
            Scenes.Register();
            SceneManager.LoadScene("GAME_FruitSlot");
            EngineLoop.Step(0.02f);
            _sectors = Scenes.Get<ReelSector[]>(Object.FindObjectOfType<Reels>(), "_sectors");
            // The device manager goes in a root that Dispose destroys; the next frame registers
            // its devices in PlayersDevices.
            Root("Devices").AddComponent<KeyboardDeviceManager>();
            EngineLoop.Step(0.02f);
            _device = Settings.GlobalModel.GetList<APlayerDevice>("PlayersDevices").First(d => d.PlayerIndex == 1);
            // ?. is needed because the player FSM may not be in the model yet; the paired account
            // starts at 100000.
            Assert.True(Until(() => PlayerFsm()?.CurrentStateName == "Ready" && Settings.Model.GetLong("P1Balance") == 100000));
        }

        private void BetOnApplesAndPlay(int count)
        {
            // Three scrolls down go from the starting sector to the apple; four up from there
            // reach play.
            Scroll(ECustomInputCode.ScrollMoveDown, 3);
            for (var i = 0; i < count; i++)
                Click(ECustomInputCode.FirstButton);
            Scroll(ECustomInputCode.ScrollMoveUp, 4);
            Click(ECustomInputCode.FirstButton);
            Assert.Equal("BetReady", PlayerFsm().CurrentStateName);
        }

        // A click counts once the player's last one is 0.3 s old.
        private void Click(ECustomInputCode key)
        {
            // 0.4 s is more than the 0.3 s gap a click needs; Down and Up then fall in the same
            // frame.
            Step(0.4f);
            _device.Down(key);
            _device.Up(key);
        }

        private void Scroll(ECustomInputCode key, int times)
        {
            for (var i = 0; i < times; i++)
                Click(key);
        }

        // Both buttons held together: the device makes DoubleButton of them.
        private void DoubleClick()
        {
            // Both buttons are down before either comes up.
            Step(0.4f);
            _device.Down(ECustomInputCode.FirstButton);
            _device.Down(ECustomInputCode.SecondButton);
            _device.Up(ECustomInputCode.FirstButton);
            _device.Up(ECustomInputCode.SecondButton);
        }

        private void Step(float seconds)
        {
            // About 20 frames of 0.02 s each, recording the player state after each one.
            for (var time = 0f; time < seconds; time += 0.02f)
            {
                EngineLoop.Step(0.02f);
                Note();
            }
        }

        /// <summary>
        /// Polls with 0.02 s frames for up to 30 s, recording the player state on every poll before
        /// checking.
        /// </summary>
        private bool Until(Func<bool> condition) => LoopbackServers.Until(() =>
        {
            Note();
            return condition();
        }, seconds: 30, frame: 0.02f);

        private void Note()
        {
            // The player FSM can be absent while the scene is starting, hence ?. and the null
            // check.
            var name = PlayerFsm()?.CurrentStateName;
            if (name != null && _playerStates.LastOrDefault() != name)
                _playerStates.Add(name);
        }

        // The reel sectors that show the win effect.
        private int[] WinSectors() => Enumerable.Range(0, _sectors.Length)
            .Where(i => Scenes.Get<GameObject>(_sectors[i], "_winEffect").activeSelf)
            .ToArray();

        private TMPro.TMP_Text Tooltip()
        {
            // Player 1's single WinTooltip; its text comes from the private _text field.
            var player = Object.FindObjectsOfType<FruitsPlayerMain>().Single(p => p.Index == 1);
            return Scenes.Get<TMPro.TMP_Text>(player.GetComponentsInChildren<WinTooltip>().Single(), "_text");
        }

        private static FSM PlayerFsm() => Settings.Model.Get<FSM>("P1PlayerFsm");

        private GameObject Root(string name)
        {
            var go = new GameObject(name);
            _roots.Add(go);
            return go;
        }
    }
}
