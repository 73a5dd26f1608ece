/*
 * Plays Piggy through the local server in process and checks that what the server answers, what
 * its balance store holds and what the game model shows all agree. The first test loads the game
 * scene and finds the server there. The others build the game from components in StartGame, which
 * stores a subclass of the server in _server. Hit, WaitForStatePoll, SetChance and ServerBalance
 * all work on that field, so StartGame must run first. Keys go in through Press, which sleeps
 * before each press, and every outcome is waited on with LoopbackServers.Until rather than a fixed
 * number of frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Google.Protobuf;
using Host;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;
using SolreTec;
using SolreTec.Common;
using SolreTec.Common.CustomPlatform;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.LocalServer;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Internal.Proto.GalleNo;
using SolreTec.Piggy.FsmMain;
using SolreTec.Piggy.Players;
using SolreTec.Piggy.Test;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;
using ZalmeNo.Internal.Proto.Stellar;
using Object = UnityEngine.Object;

namespace Tests
{
    // Piggy played by the players of the keyboard devices against LocalWebServerPiggy in process:
    // the game main, the server and the web players, with the server's settings the editor would
    // hold set here.
    public class PiggyTests : LocalServerGame
    {
        /// <summary>
        /// Indexed by player - 1, so Hit gives player 1 Digit1, player 2 Digit2 and player 3
        /// Digit3; no other player can hit through Hit.
        /// </summary>
        private static readonly Key[] HitKeys = { Key.Digit1, Key.Digit2, Key.Digit3 };

        /// <summary>
        /// Set only by StartGame; the scene-loading test reads the scene's own server instead and
        /// leaves this null.
        /// </summary>
        private Server _server;

        // The local server, keeping its answers; it can add the energy and the stars that a game
        // server gives for a hit (the local server's energy tick does nothing).
        private sealed class Server : LocalWebServerPiggy
        {
            /// <summary>
            /// Each request with its response, in the order handled. Tests find the answers to one
            /// action by skipping the count taken just before it.
            /// </summary>
            public readonly List<(PWebModuleRequest Request, PWebModuleResponse Response)> Answers = new List<(PWebModuleRequest, PWebModuleResponse)>();
            /// <summary>
            /// Off by default, so hits keep the base server's answer unchanged.
            /// </summary>
            public bool GivesEnergyAndStars;
            /// <summary>
            /// Counts only hits answered with a place while GivesEnergyAndStars is on, giving a
            /// 1-based hit number.
            /// </summary>
            private int _hits;

            public LocalBalances Accounts => Balances;

            public override PWebModuleResponse RequestHandle(PWebModuleRequest request)
            {
                var response = base.RequestHandle(request);
                var place = response.PiggyResponse?.Place;
                // On the nth such hit the energy becomes 10 * n percent and the stars for the
                // hit's bet become n. For example, the second hit gives 20 percent and 2 stars.
                if (GivesEnergyAndStars && request.Method == "hit" && place != null)
                {
                    _hits++;
                    place.EnergyPercent = (uint)(10 * _hits);
                    place.StarsCountPerBet.Add((ulong)place.Bet, (uint)_hits);
                    place.Event = "s";
                }
                // Cloned after any changes above, so each record keeps the values as answered.
                Answers.Add((request.Clone(), response.Clone()));
                return response;
            }
        }

        public PiggyTests() : base("piggy", "piggy_1")
        {
        }

        // In the game scene as the host builds it, players 1 and 2 hitting together: a lost hit
        // hammers for nothing and costs its bet; each won hit hammers for its win and is taken, the
        // place's balance rising by the win less the bet, the second win too.
        [Fact]
        public void HitWinsOrLosesAsTheServerAnswersAndTheBalanceFollows()
        {
            Scenes.Register();
            SceneManager.LoadScene("GAME_Piggy");
            // SceneManager.LoadScene completes on the next frame, so one step runs before the
            // scene's objects are looked up.
            EngineLoop.Step(0.02f);
            var server = Object.FindObjectOfType<LocalWebServerPiggy>();
            // The balance store is read by its field name here; the Server subclass exposes the
            // same store as Accounts.
            var accounts = Scenes.Get<LocalBalances>(server, "Balances");
            Root("Devices").AddComponent<KeyboardDeviceManager>();
            GlobalModelFields.DeviceInputAvailable = true;
            var players = new[] { 1, 2 };
            // The null-conditional keeps the condition false until a player's FSM is in the model.
            Assert.True(LoopbackServers.Until(() => players.All(i => PlayerFsm(i)?.CurrentStateName == "Play"), frame: 0.05f));
            // The values passed with each OnP{i}HammerHit event, kept per player in the order
            // raised.
            var hammers = players.ToDictionary(i => i, i => new List<long>());
            foreach (var i in players)
                Settings.Model.EventManager.Bind<long>($"OnP{i}HammerHit", hammers[i].Add);
            var bet = Settings.Model.GetInt("P1Bet");
            // Each place's starting balance on the server, updated below by win less bet after
            // every hit.
            var balances = players.ToDictionary(i => i, i => (long)accounts.Balances.LoadData((uint)i).Value);

            for (var hit = 1; hit <= 3; hit++)
            {
                var won = hit > 1;
                // Hit 1 is forced to lose with chance 0; hits 2 and 3 are forced to win with
                // chance 100.
                Scenes.Set(server, "_betChanse", won ? 100 : 0);
                // Spaces the pair of presses from the previous pair, as Press does for one key;
                // the two keys themselves go in back to back.
                Thread.Sleep(200);
                Keyboard.Press(HitKeys[0]);
                Keyboard.Press(HitKeys[1]);
                // Exactly hit hammer events per player, with both back in Play, means one hammer
                // per hit.
                Assert.True(LoopbackServers.Until(() => players.All(i => hammers[i].Count == hit && PlayerFsm(i).CurrentStateName == "Play")));
                foreach (var i in players)
                {
                    var place = Settings.Model.Get<MwPiggyBetPlace>($"P{i}PiggyBet");
                    // Both places share player 1's bet, and the total win equals the win of the
                    // hit.
                    Assert.Equal((i, (long)bet, place.Win), (place.Place, place.Bet, place.TotalWin));
                    // A won hit pays once, twice or four times the bet; a lost hit pays 0.
                    Assert.Contains(place.Win, won ? new long[] { bet, bet * 2, bet * 4 } : new long[] { 0 });
                    Assert.Equal(place.Win, hammers[i].Last());
                    // For example, with a bet of 100 a win of 200 raises the balance by 100, and a
                    // lost hit with win 0 lowers it by 100.
                    balances[i] += place.Win - bet;
                    Assert.Equal(balances[i], (long)accounts.Balances.LoadData((uint)i).Value);
                    // The model's balance can lag the server's, so it is waited on.
                    Assert.True(LoopbackServers.Until(() => Settings.Model.GetLong($"P{i}BalanceReal") == balances[i]));
                }
                // The server holds no hit open.
                Assert.Empty(Scenes.Get<Dictionary<uint, PPiggyPlaceResponse>>(server, "_activeBets"));
            }
        }

        [Fact]
        public void EnergyAndStarsGoUpAsTheAnswersSay()
        {
            // One player, and a piggy whose life range starts at 10 hits, so the two hits below
            // stay within it.
            StartGame(1, 10);
            _server.GivesEnergyAndStars = true;
            SetChance(100);
            var bet = Settings.Model.GetInt("P1Bet");
            var flownStars = new List<MwPiggyBetPlace>();
            Settings.Model.EventManager.Bind<MwPiggyBetPlace>("OnP1FlyStarEvent", flownStars.Add);

            for (var hit = 1; hit <= 2; hit++)
            {
                // Chance 100 makes each hit win, and the answer carries the server's energy and
                // stars for that hit number.
                var place = Hit(1).PiggyResponse.Place;
                Assert.Equal(10u * (uint)hit, place.EnergyPercent);
                Assert.Equal(10 * hit, Settings.Model.GetInt("P1Energy"));
                // The stars dictionary is keyed by bet, so the count sits under player 1's bet.
                Assert.Equal(hit, Settings.Model.Get<Dictionary<int, int>>("P1Stars")[bet]);
                Assert.Equal(hit, flownStars.Count);
            }
        }

        [Fact]
        public void WhenTheBankBreaksEachPlayerWhoBetTakesTheServersShare()
        {
            // Three players, and a life range starting at 2.
            StartGame(3, 2);
            var bet = Settings.Model.GetInt("P1Bet");
            var start = ServerBalance(1);

            // Players 1 and 2 each lose once and then win once; player 3 never bets.
            SetChance(0);
            Hit(1);
            Hit(2);
            SetChance(100);
            var win1 = Hit(1).PiggyResponse.Place.Win;
            var win2 = Hit(2).PiggyResponse.Place.Win;

            Assert.Equal(PEventGameState.Win, Settings.Model.Get<MwGameState>("State").Status);
            Assert.True(LoopbackServers.Until(() => Enumerable.Range(1, 3).All(i => PlayerFsm(i).CurrentStateName == "EndGame")));
            Assert.Equal("BankBreak", Settings.Fsm.CurrentStateName);
            // The take_bank_break answer for each place, keyed by the requesting place.
            var takes = _server.Answers.Where(a => a.Request.Method == "take_bank_break").ToDictionary(a => a.Request.Place, a => a.Response.PiggyResponse.Place);
            Assert.Equal(new uint[] { 1, 2, 3 }, takes.Keys.OrderBy(p => p));
            // Player 3, who never bet, is still answered, but without a place.
            Assert.Null(takes[3]);
            var wins = new Dictionary<uint, long> { { 1, win1 }, { 2, win2 } };
            foreach (uint player in new[] { 1, 2 })
            {
                var share = takes[player].Win;
                Assert.True(share > 0);
                // Worked example: start 1000, bet 100, win 200, share 100 gives 1000 - 100 + (200
                // - 100) + 100 = 1100.
                var balance = (long)start - bet + (wins[player] - bet) + share;
                Assert.Equal((ulong)balance, ServerBalance(player));
                Assert.True(LoopbackServers.Until(() => Settings.Model.GetLong($"P{player}BalanceReal") == balance));
            }
            Assert.Equal(start, ServerBalance(3));
            // The two lost hits' bets make the bank, which the shares add up to.
            Assert.Equal(2L * bet, takes[1].Win + takes[2].Win);

            // The next piggy.
            Assert.True(LoopbackServers.Until(() => Enumerable.Range(1, 3).All(i => PlayerFsm(i).CurrentStateName == "Play"), seconds: 20));
            Assert.Equal("Ready", Settings.Fsm.CurrentStateName);
        }

        [Fact]
        public void HitAboveTheBalanceGoesToTheErrorStateAndBack()
        {
            StartGame(1, 10);
            // Chance 0 keeps a hit from winning, and the poll wait leaves two seconds before the
            // next update.
            SetChance(0);
            WaitForStatePoll();
            // Subtracts the whole balance, leaving exactly 0 on the server.
            _server.Accounts.ChangeBalance(1, -(long)ServerBalance(1));

            Press(Key.Digit1);
            // With balance 0, player 1's bet is above it, so the hit fails and the player's FSM
            // enters Error.
            Assert.True(LoopbackServers.Until(() => PlayerFsm(1).CurrentStateName == "Error"));
            Assert.True(Settings.Model.GetBool("P1ErrorVisible"));
            // The failed hit takes nothing.
            Assert.Equal(0ul, ServerBalance(1));

            Assert.True(LoopbackServers.Until(() => PlayerFsm(1).CurrentStateName == "Play"));
            Assert.False(Settings.Model.GetBool("P1ErrorVisible"));
            Assert.True(LoopbackServers.Until(() => Settings.Model.GetLong("P1BalanceReal") == 0));
        }

        // The server's piggy lives `life` hits; the players 1..players play on keyboard devices.
        private void StartGame(int players, int life)
        {
            _server = Root("LocalServer").AddComponent<Server>();
            // Sets the base server's field by name; the life range runs from life to life + 1.
            Scenes.Set(_server, "_piggyMinMaxLife", new Vector2Int(life, life + 1));
            Root("Piggy").AddComponent<PiggyGameMain>();
            var devices = Root("Devices").AddComponent<KeyboardDeviceManager>();
            // The device list is read after one step; First throws if no device has the player's
            // index.
            EngineLoop.Step(0.02f);
            for (var i = 1; i <= players; i++)
            {
                // A copy per iteration for the lambda below.
                var index = i;
                var device = Settings.GlobalModel.GetList<APlayerDevice>("PlayersDevices").First(d => d.PlayerIndex == index);
                Root($"Player{i}").AddComponent<PiggyPlayerMainWeb>().UpdateDeviceData(i, device);
            }
            GlobalModelFields.DeviceInputAvailable = true;
            // Waits for players 1 to players to reach Play, with 0.05 s frames.
            Assert.True(LoopbackServers.Until(() => Enumerable.Range(1, players).All(i => PlayerFsm(i)?.CurrentStateName == "Play"), frame: 0.05f));
            Assert.Equal("Ready", Settings.Fsm.CurrentStateName);
        }

        // The player's key; the answer to the hit, once the player has applied it.
        private PWebModuleResponse Hit(int player)
        {
            // Only answers after this count belong to this press.
            var answers = _server.Answers.Count;
            Press(HitKeys[player - 1]);
            // Done once a hit answer has come and the player's FSM has left RequestHit.
            Assert.True(LoopbackServers.Until(() => _server.Answers.Skip(answers).Any(a => a.Request.Method == "hit") && PlayerFsm(player).CurrentStateName != "RequestHit"));
            EngineLoop.Step(0.02f);
            return _server.Answers.Skip(answers).First(a => a.Request.Method == "hit").Response;
        }

        // Right after the updater's poll the next one is two seconds away.
        private void WaitForStatePoll()
        {
            var answers = _server.Answers.Count;
            // A fresh init request marks the updater's poll.
            Assert.True(LoopbackServers.Until(() => _server.Answers.Skip(answers).Any(a => a.Request.Method == "init")));
            EngineLoop.Step(0.02f);
        }

        /// <summary>
        /// The field name is the server's own spelling.
        /// </summary>
        private void SetChance(int percent) => Scenes.Set(_server, "_betChanse", percent);

        // Key presses count once the player's last click is 150 ms old.
        private static void Press(Key key)
        {
            Thread.Sleep(200);
            Keyboard.Press(key);
        }

        private static FSM PlayerFsm(int player) => Settings.Model.Get<FSM>($"P{player}PlayerFsm");

        /// <summary>
        /// The place number is the player's number.
        /// </summary>
        private ulong ServerBalance(uint place) => _server.Accounts.Balances.LoadData(place).Value;
    }
}
