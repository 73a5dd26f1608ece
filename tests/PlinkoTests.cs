/*
 * Drives Plinko end to end through the keyboard and the stepped engine. StartGame loads the game
 * scene, fixes the in-process server's draw so that the cup kf and the count of x2 events are
 * known, and raises player 1's bet to 200. DropBall then drops one ball and records its events in
 * a Drop until it lands. Tests check the recorded path, the board, the models and the server's own
 * balance against the bet the server sent back. _server and _cups are set by StartGame, so
 * Balances, ServerBalance and AssertLandedInCup need it first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Google.Protobuf;
using Host;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using SolreTec;
using SolreTec.Common;
using SolreTec.Common.CustomPlatform;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.LocalServer;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Internal.Proto.GalleNo;
using SolreTec.Plinko._SRC.Internal;
using SolreTec.Plinko.Base;
using SolreTec.Plinko.Data;
using SolreTec.Plinko.FsmMain;
using SolreTec.Plinko.Gameplay;
using SolreTec.Plinko.Players;
using SolreTec.Plinko.Test;
using SolreTec.Plinko.Views.Balls;
using SolreTec.Plinko.Views.GridObjects.Cups;
using SolreTec.Plinko.Views.GridObjects.Nails;
using SolreTec.Plinko.Views.PlayerPanel;
using UniRx;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    // Plinko played by player 1 against LocalWebServerPlinko in process, in the game scene as the
    // host builds it: the game main, the server, the board of nails and cups, the ball controller
    // and the player list.
    public class PlinkoTests : LocalServerGame
    {
        /// <summary>
        /// Found in the loaded scene; its private probability tables are replaced so that each draw
        /// is fixed.
        /// </summary>
        private LocalWebServerPlinko _server;
        /// <summary>
        /// The ball controller's cups in index order, so a bet's CupIndex names the cup the ball
        /// must land in.
        /// </summary>
        private GridCup[] _cups;

        public PlinkoTests() : base("plinko", "plinko_x2")
        {
        }

        [Fact]
        public void DroppedBallFollowsItsPathToTheServersCupAndShowsTheServersPay()
        {
            // A kf of 1000 counts in hundredths, so a win is ten times the bet: a 200 bet wins
            // 2000.
            StartGame(1000, 0);
            var balance = ServerBalance();
            var drop = DropBall();

            var bet = drop.Ball.BetData;
            // The x2 count is 0, so the server sent no events.
            Assert.Empty(bet.Events);
            Assert.Equal(bet.Bet * 10, bet.TotalWin);
            // The server's balance moves by the win less the bet; with a 200 bet and a 2000 win it
            // gains 1800.
            Assert.Equal((long)balance - bet.Bet + bet.TotalWin, (long)ServerBalance());
            AssertLandedInCup(drop, bet.CupIndex);
            Assert.Equal(bet.TotalWin, drop.Ball.BallCurrentBet);
            Assert.Equal(bet.TotalWin, Settings.Model.Get<MwPlinkoBet>("P1PlinkoLastWinBet").TotalWin);
        }

        [Fact]
        public void X2NailsOnThePathDoubleTheBallsBet()
        {
            // With kf 150 and two x2 events, 200 doubles to 400 and then 800, and 800 × 150 / 100
            // gives a win of 1200.
            StartGame(150, 2);
            var drop = DropBall();

            var bet = drop.Ball.BetData;
            Assert.Equal(new[] { "x2", "x2" }, bet.Events);
            Assert.Equal(2, drop.Nails.Count(n => n.IsX2));
            // The ball's bet is reported at the drop, after each x2 nail and at the end with the
            // win.
            Assert.Equal(new[] { bet.Bet, bet.Bet * 2, bet.Bet * 4, bet.TotalWin }, drop.BallBets);
            Assert.Equal(bet.Bet * 4 * 150 / 100, bet.TotalWin);
            AssertLandedInCup(drop, bet.CupIndex);
        }

        [Fact]
        public void LastBetsAndTopWinsFillFromResults()
        {
            StartGame(50, 0);
            var topWins = Settings.Model.Get<List<MwPlinkoTopWinData>>("TopWins");
            // The top wins are there from the start, before any drop, highest first.
            Assert.Equal(new long[] { 99900, 68300, 16300, 6200, 1900 }, topWins.Select(w => w.Value));

            var drop = DropBall();
            var bet = drop.Ball.BetData;
            var last = Settings.Model.Get<List<LastBetStatisticalData>>("P1LastBets").Single();
            // The drop leaves one BET entry, marked as ended, with the total kf as its pay kf and
            // the total win as its profit.
            Assert.Equal((ELastBetDataType.BET, bet.Bet, true, bet.TotalKf, bet.TotalWin), (last.Type, last.Bet, last.OnEnd, last.PayKf, last.Profit));

            // A jackpot event for place 1, fed straight to the server's event handler, goes to the
            // front of player 1's last bets.
            _server.OnReceiveEvent(new PWebModuleEvent { Place = 1, JackpotEvent = new PJackpotWebEvent { Id = 3, Amount = 12300 } });
            var lastBets = Settings.Model.Get<List<LastBetStatisticalData>>("P1LastBets");
            Assert.Equal((ELastBetDataType.JP, 12300L), (lastBets[0].Type, lastBets[0].Profit));
            Assert.Equal(2, lastBets.Count);
        }

        [Fact]
        public void BetAboveTheBalanceIsRefused()
        {
            StartGame(1000, 0);
            // Sets place 1's stored balance to exactly 50; from 1000, for example, the change is
            // -950.
            Balances().ChangeBalance(1, 50 - (long)ServerBalance());
            // The client rereads the balance, and the wait checks that it reaches 50.
            Settings.Model.EventManager.Invoke("OnForceUpdateGame");
            Assert.True(LoopbackServers.Until(() => Settings.Model.GetLong("P1Balance") == 50));

            // 50 is below the 200 bet, so a second of frames after the drop key leaves the player
            // in Play with the main button off, no last bet and the server balance unchanged.
            Press(Key.Digit1);
            for (var i = 0; i < 20; i++)
                EngineLoop.Step(0.05f);
            Assert.Equal("Play", PlayerFsm().CurrentStateName);
            Assert.False(Settings.Model.GetBool("P1BtnMainEnable"));
            Assert.Empty(Settings.Model.Get<List<LastBetStatisticalData>>("P1LastBets"));
            Assert.Equal(50ul, ServerBalance());

            Exception refused = null;
            // A request sent past the UI, with a bet of 100 over the 50 balance, fails with the
            // server's status name as its message and takes nothing.
            Settings.Model.Get<PlinkoGameClientRequester>("PlinkoGameClient")
                .Request(new MwPlinkoRequest { Bet = new MwPlinkoBet { Place = 1, Bet = 100 } }, new MwRequest())
                .Subscribe(_ => { }, e => refused = e);
            Assert.True(LoopbackServers.Until(() => refused != null));
            Assert.Equal("PPlinkoStatusInsufficientBalance", refused.Message);
            Assert.Equal(50ul, ServerBalance());
        }

        // The web win panel fades in for a win; disabled meanwhile, it is hidden and would fade in
        // from nothing again.
        [Fact]
        public void WebWinPanelDisabledWhileItFadesInIsHidden()
        {
            var panel = Root("WinPanel").AddComponent<PlinkoPlayerWebWinPanel>();
            // A one-second fade, so half a second in the panel is partly shown.
            Scenes.Set(panel, "_timeAnim", 1f);
            var group = Scenes.Get<CanvasGroup>(panel, "_canvasGroup");
            panel.SetState(EPlinkoPlayerStateType.WinInfo, false);
            EngineLoop.Step(0.5f);
            Assert.True(group.alpha > 0);

            panel.gameObject.SetActive(false);
            // Disabling the panel mid-fade puts alpha back to 0.
            Assert.Equal(0, group.alpha);
        }

        /// <summary>
        /// One drop as the model's events report it; Landed ends DropBall's wait.
        /// </summary>
        private sealed class Drop
        {
            public PlinkoBall Ball;
            public readonly List<GridNail> Nails = new List<GridNail>();
            public readonly List<long> BallBets = new List<long>();
            public bool Landed;
        }

        // The game scene as the host builds it (its board has its x2 nails); the server picks the
        // cup kf and the number of x2 events.
        private void StartGame(ulong kf, ulong x2Count)
        {
            Scenes.Register();
            SceneManager.LoadScene("GAME_Plinko");
            EngineLoop.Step(0.02f);
            _server = Object.FindObjectOfType<LocalWebServerPlinko>();
            // A table with one entry of weight 1 makes every draw give kf; the x2 table below does
            // the same for the event count.
            Scenes.Set(_server, "_kfProbability", Scenes.Probabilities((kf, 1f)));
            Scenes.Set(_server, "_multsProbability", Scenes.Probabilities((x2Count, 1f)));
            _cups = Scenes.Get<GridCup[]>(Object.FindObjectOfType<GameBallController>(), "_cups");
            // The keyboard device comes after the scene has loaded and input is enabled, so player
            // 1 can reach Play.
            Root("Devices").AddComponent<KeyboardDeviceManager>();
            GlobalModelFields.DeviceInputAvailable = true;
            Assert.True(LoopbackServers.Until(() => PlayerFsm()?.CurrentStateName == "Play", frame: 0.05f));
            // One Q press must bring P1Bet to 200, the bet the tests then drop.
            Press(Key.Q);
            Assert.True(LoopbackServers.Until(() => Settings.Model.GetInt("P1Bet") == 200));
        }

        private Drop DropBall()
        {
            var drop = new Drop();
            var events = Settings.Model.EventManager;
            // The handlers go on the shared event manager, so they record whatever ball drops
            // next.
            events.Bind<PlinkoBall>("OnBallStartDrop", ball => drop.Ball = ball);
            events.Bind<GridNail>("OnNailHit", nail => drop.Nails.Add(nail));
            events.Bind<PlinkoBall, long>("OnBallBetChanged", (ball, value) => drop.BallBets.Add(value));
            events.Bind<PlinkoBall, long>("OnBallFlyEnd", (ball, win) => drop.Landed = true);
            // Digit1 drops the ball; the wait steps 0.05 s frames until OnBallFlyEnd fires.
            Press(Key.Digit1);
            Assert.True(LoopbackServers.Until(() => drop.Landed, frame: 0.05f));
            return drop;
        }

        private void AssertLandedInCup(Drop drop, int cupIndex)
        {
            // The ball must rest within 0.01 units of the cup's centre.
            Assert.True((_cups[cupIndex].transform.position - drop.Ball.transform.position).magnitude < 0.01f);
            var lastNail = drop.Nails.Last().Position;
            // The last nail hit is in the row just above the cup and in one of the cup's two
            // columns: cup 3 takes a last nail at x 3 or 4.
            Assert.Equal(_cups[cupIndex].Position.y - 1, lastNail.y);
            Assert.Contains(lastNail.x, new[] { cupIndex, cupIndex + 1 });
        }

        // Key presses count once the player's last click is 150 ms old.
        private static void Press(Key key)
        {
            // 200 ms leaves a 50 ms margin.
            Thread.Sleep(200);
            Keyboard.Press(key);
        }

        /// <summary>
        /// Null until the player's machine is stored, which StartGame's wait allows for with ?.
        /// </summary>
        private static FSM PlayerFsm() => Settings.Model.Get<FSM>("P1PlayerFsm");

        private LocalBalances Balances() => Scenes.Get<LocalBalances>(_server, "Balances");

        /// <summary>
        /// Place 1's balance as the server keeps it, not as the client shows it.
        /// </summary>
        private ulong ServerBalance() => Balances().Balances.LoadData(1).Value;
    }
}
