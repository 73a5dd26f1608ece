using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Anims.AnimCore;
using org.ElvoMex.Tools.Anims.AnimCore.Group;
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
using SolreTec.Plinko.Data;
using SolreTec.Plinko.FsmMain;
using SolreTec.Plinko.Gameplay;
using SolreTec.Plinko.Players;
using SolreTec.Plinko.Test;
using SolreTec.Plinko.Views.Balls;
using SolreTec.Plinko.Views.GridObjects;
using SolreTec.Plinko.Views.GridObjects.Cups;
using SolreTec.Plinko.Views.GridObjects.Nails;
using UniRx;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    // Plinko played by player 1 against LocalWebServerPlinko in process: the game main, the server,
    // a board of nails and cups, the ball controller and the player, with the scene data the editor
    // would hold set here.
    public class PlinkoTests : LocalServerGame
    {
        private const int Rows = 12;
        private const int TopRowNails = 3;
        private const float Step = 10f;

        private LocalWebServerPlinko _server;
        private GridCup[] _cups;

        public PlinkoTests() : base("plinko", "plinko_x2")
        {
        }

        [Fact]
        public void DroppedBallFollowsItsPathToTheServersCupAndShowsTheServersPay()
        {
            StartGame(1000, 0);
            var balance = ServerBalance();
            var drop = DropBall();

            var bet = drop.Ball.BetData;
            Assert.Empty(bet.Events);
            Assert.Equal(bet.Bet * 10, bet.TotalWin);
            Assert.Equal((long)balance - bet.Bet + bet.TotalWin, (long)ServerBalance());
            AssertLandedInCup(drop, bet.CupIndex);
            Assert.Equal(bet.TotalWin, drop.Ball.BallCurrentBet);
            Assert.Equal(bet.TotalWin, Settings.Model.Get<MwPlinkoBet>("P1PlinkoLastWinBet").TotalWin);
        }

        [Fact]
        public void X2NailsOnThePathDoubleTheBallsBet()
        {
            StartGame(150, 2);
            var drop = DropBall();

            var bet = drop.Ball.BetData;
            Assert.Equal(new[] { "x2", "x2" }, bet.Events);
            Assert.Equal(2, drop.Nails.Count(n => n.IsX2));
            Assert.Equal(new[] { bet.Bet, bet.Bet * 2, bet.Bet * 4, bet.TotalWin }, drop.BallBets);
            Assert.Equal(bet.Bet * 4 * 150 / 100, bet.TotalWin);
            AssertLandedInCup(drop, bet.CupIndex);
        }

        [Fact]
        public void LastBetsAndTopWinsFillFromResults()
        {
            StartGame(50, 0);
            var topWins = Settings.Model.Get<List<MwPlinkoTopWinData>>("TopWins");
            Assert.Equal(new long[] { 99900, 68300, 16300, 6200, 1900 }, topWins.Select(w => w.Value));

            var drop = DropBall();
            var bet = drop.Ball.BetData;
            var last = Settings.Model.Get<List<LastBetStatisticalData>>("P1LastBets").Single();
            Assert.Equal((ELastBetDataType.BET, bet.Bet, true, bet.TotalKf, bet.TotalWin), (last.Type, last.Bet, last.OnEnd, last.PayKf, last.Profit));

            _server.OnReceiveEvent(new PWebModuleEvent { Place = 1, JackpotEvent = new PJackpotWebEvent { Id = 3, Amount = 12300 } });
            var lastBets = Settings.Model.Get<List<LastBetStatisticalData>>("P1LastBets");
            Assert.Equal((ELastBetDataType.JP, 12300L), (lastBets[0].Type, lastBets[0].Profit));
            Assert.Equal(2, lastBets.Count);
        }

        [Fact]
        public void BetAboveTheBalanceIsRefused()
        {
            StartGame(1000, 0);
            Balances().ChangeBalance(1, 50 - (long)ServerBalance());
            Settings.Model.EventManager.Invoke("OnForceUpdateGame");
            Assert.True(LoopbackServers.Until(() => Settings.Model.GetLong("P1Balance") == 50));

            Press(Key.Digit1);
            for (var i = 0; i < 20; i++)
                EngineLoop.Step(0.05f);
            Assert.Equal("Play", PlayerFsm().CurrentStateName);
            Assert.False(Settings.Model.GetBool("P1BtnMainEnable"));
            Assert.Empty(Settings.Model.Get<List<LastBetStatisticalData>>("P1LastBets"));
            Assert.Equal(50ul, ServerBalance());

            Exception refused = null;
            Settings.Model.Get<PlinkoGameClientRequester>("PlinkoGameClient")
                .Request(new MwPlinkoRequest { Bet = new MwPlinkoBet { Place = 1, Bet = 100 } }, new MwRequest())
                .Subscribe(_ => { }, e => refused = e);
            Assert.True(LoopbackServers.Until(() => refused != null));
            Assert.Equal("PPlinkoStatusInsufficientBalance", refused.Message);
            Assert.Equal(50ul, ServerBalance());
        }

        private sealed class Drop
        {
            public PlinkoBall Ball;
            public readonly List<GridNail> Nails = new List<GridNail>();
            public readonly List<long> BallBets = new List<long>();
            public bool Landed;
        }

        // The server picks the cup kf and the number of x2 events; the board has its x2 nails.
        private void StartGame(ulong kf, ulong x2Count)
        {
            _server = Root("LocalServer").AddComponent<LocalWebServerPlinko>();
            SerializedFields.Set(_server, "_kfProbability", Probabilities(kf));
            SerializedFields.Set(_server, "_multsProbability", Probabilities(x2Count));
            Root("Plinko").AddComponent<PlinkoGameMain>();
            var pathfinder = BuildBoard();
            BuildBallController(pathfinder);
            var devices = Root("Devices").AddComponent<KeyboardDeviceManager>();
            EngineLoop.Step(0.02f);
            var device = Settings.GlobalModel.GetList<APlayerDevice>("PlayersDevices").First(d => d.PlayerIndex == 1);
            Root("Player1").AddComponent<PlinkoPlayerMain>().UpdateDeviceData(1, device);
            GlobalModelFields.DeviceInputAvailable = true;
            Assert.True(LoopbackServers.Until(() => PlayerFsm()?.CurrentStateName == "Play", frame: 0.05f));
            Press(Key.Q);
            Assert.True(LoopbackServers.Until(() => Settings.Model.GetInt("P1Bet") == 200));
        }

        private Drop DropBall()
        {
            var drop = new Drop();
            var events = Settings.Model.EventManager;
            events.Bind<PlinkoBall>("OnBallStartDrop", ball => drop.Ball = ball);
            events.Bind<GridNail>("OnNailHit", nail => drop.Nails.Add(nail));
            events.Bind<PlinkoBall, long>("OnBallBetChanged", (ball, value) => drop.BallBets.Add(value));
            events.Bind<PlinkoBall, long>("OnBallFlyEnd", (ball, win) => drop.Landed = true);
            Press(Key.Digit1);
            Assert.True(LoopbackServers.Until(() => drop.Landed, frame: 0.05f));
            return drop;
        }

        private void AssertLandedInCup(Drop drop, int cupIndex)
        {
            Assert.True((_cups[cupIndex].transform.position - drop.Ball.transform.position).magnitude < 0.01f);
            var lastNail = drop.Nails.Last().Position;
            Assert.Equal(Rows - 1, lastNail.y);
            Assert.Contains(lastNail.x, new[] { cupIndex, cupIndex + 1 });
        }

        // Key presses count once the player's last click is 150 ms old.
        private static void Press(Key key)
        {
            Thread.Sleep(200);
            Keyboard.Press(key);
        }

        private static FSM PlayerFsm() => Settings.Model.Get<FSM>("P1PlayerFsm");

        private LocalBalances Balances() => (LocalBalances)SerializedFields.Find(typeof(AWebGameLocalServer), "Balances").GetValue(_server);

        private ulong ServerBalance() => Balances().Balances.LoadData(1).Value;

        // A triangle of nails, three in the top row and one more in each row below, over 13 cups:
        // as the editor's generator lays them out, each object knowing its neighbours.
        private PlinkoPathfinder BuildBoard()
        {
            var board = Root("Board");
            board.SetActive(false);
            var pathfinder = board.AddComponent<PlinkoPathfinder>();
            SerializedFields.Set(pathfinder, "_2xNailsCoords", new[] { new Vector2Int(2, 3), new Vector2Int(4, 6), new Vector2Int(6, 9), new Vector2Int(9, 8) });
            var nails = new Dictionary<Vector2Int, GridNail>();
            for (var y = 0; y < Rows; y++)
            {
                for (var x = 0; x < TopRowNails + y; x++)
                    nails[new Vector2Int(x, y)] = GridObject<GridNail>(board, x, y, (x - (TopRowNails + y - 1) * 0.5f) * Step);
            }

            _cups = Enumerable.Range(0, TopRowNails + Rows - 2).Select(i => GridObject<GridCup>(board, i, Rows, (i - (TopRowNails + Rows - 3) * 0.5f) * Step)).ToArray();
            foreach (var cup in _cups)
                SerializedFields.Set(cup, "NearArray", new PathfinderItem[0]);
            foreach (var pair in nails)
            {
                var (x, y) = (pair.Key.x, pair.Key.y);
                AGridObject At(int nx, int ny) => ny == Rows ? (nx >= 0 && nx < _cups.Length ? _cups[nx] : null) : nails.GetValueOrDefault(new Vector2Int(nx, ny));
                SerializedFields.Set(pair.Value, "NearArray", new[]
                {
                    Near(PathfinderItem.Directions.Right, At(x + 1, y)),
                    Near(PathfinderItem.Directions.Left, At(x - 1, y)),
                    Near(PathfinderItem.Directions.BottomLeft, y == Rows - 1 ? At(x - 1, Rows) : At(x, y + 1)),
                    Near(PathfinderItem.Directions.BottomRight, y == Rows - 1 ? At(x, Rows) : At(x + 1, y + 1)),
                    Near(PathfinderItem.Directions.TopLeft, At(x - 1, y - 1)),
                    Near(PathfinderItem.Directions.TopRight, At(x, y - 1)),
                });
            }

            var cupTopView = Field<GridCupTopView>(Field<GridCupsTopContainer>(pathfinder, "_cupsTopContainer"), "_cupTopView");
            var cupImage = cupTopView.gameObject.AddComponent<CupImageSpriteSkinned>();
            SerializedFields.Set(cupImage, "_items", new List<CupColorData<Sprite>>());
            SerializedFields.Set(cupTopView, "_topView", cupImage);
            var doubleEffects = Field<GridNailsDoubleEffectContainer>(pathfinder, "_doubleEffectsContainer");
            foreach (var effect in new[] { "_nailDoubleEffect", "_nailDoubleText" })
                SerializedFields.Set(Field<GridNailDoubleEffect>(doubleEffects, effect), "_playEffect", Anim(doubleEffects.gameObject));
            board.SetActive(true);
            return pathfinder;
        }

        private static AxAnim Anim(GameObject go)
        {
            var anim = go.AddComponent<AxAnimGroup>();
            SerializedFields.Set(anim, "_anims", new List<AxAnim>());
            return anim;
        }

        private static T GridObject<T>(GameObject board, int x, int y, float posX) where T : AGridObject
        {
            var go = new GameObject($"{typeof(T).Name}{x}_{y}");
            go.transform.SetParent(board.transform, false);
            go.transform.position = new Vector3(posX, -y * Step, 0f);
            var gridObject = go.AddComponent<T>();
            SerializedFields.Set(gridObject, "_position", new Vector2Int(x, y));
            if (gridObject is GridNail)
                SerializedFields.Set(gridObject, "_hitAnim", Anim(go));
            return gridObject;
        }

        private static PathfinderItem Near(PathfinderItem.Directions direction, AGridObject target)
        {
            return target == null
                ? new PathfinderItem { Direction = direction, Type = PathfinderItem.Types.Out, GridPos = new Vector2Int(-1, -1) }
                : new PathfinderItem { Direction = direction, Type = target is GridCup ? PathfinderItem.Types.Win : PathfinderItem.Types.NextPin, GridPos = target.Position, GridObject = target };
        }

        // The ball prefab's animation options, and the controller's pathfinder and cups.
        private void BuildBallController(PlinkoPathfinder pathfinder)
        {
            var go = Root("Balls");
            go.SetActive(false);
            var controller = go.AddComponent<GameBallController>();
            Object.DestroyImmediate(Field<PlinkoPathfinder>(controller, "_pathfinder").gameObject);
            SerializedFields.Set(controller, "_pathfinder", pathfinder);
            SerializedFields.Set(controller, "_cups", _cups);
            var ball = Field<PlinkoBall>(controller, "_ballWebPrefab");
            var move = new BallAnimationOptions { Duration = 0.1f, MidpointYMin = 2f, MidpointYMax = 3f, MidpointX_NormalizedMin = 0.4f, MidpointX_NormalizedMax = 0.6f };
            SerializedFields.Set(ball, "_ballShineScaleStages", new[] { Vector3.one, Vector3.one * 1.2f, Vector3.one * 1.4f });
            SerializedFields.Set(ball, "_downAnimationOptions", new[] { move });
            SerializedFields.Set(ball, "_sideAnimationOptions", new[] { move });
            SerializedFields.Set(ball, "_bounceAnimationOptions", move);
            SerializedFields.Set(ball, "_startAnimationOptions", move);
            go.SetActive(true);
        }

        private static Array Probabilities(ulong value)
        {
            var type = typeof(LocalWebServerPlinko).GetNestedType("PlinkoKfProbability", BindingFlags.NonPublic);
            var item = Activator.CreateInstance(type);
            type.GetField("Value").SetValue(item, value);
            type.GetField("Probability").SetValue(item, 1f);
            var array = Array.CreateInstance(type, 1);
            array.SetValue(item, 0);
            return array;
        }

        private static T Field<T>(object target, string name) => (T)SerializedFields.Find(target.GetType(), name).GetValue(target);
    }
}
