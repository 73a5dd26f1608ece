/*
 * Test bot that plays the web rocket game. It builds a player state machine from init, bet, take,
 * error and web states, then reacts to each new player state by choosing a bet and scheduling
 * main-button presses after random delays, with rates and limits from TestCfg.Settings. In
 * coefficient mode Play only picks a target. OnStateChanged then interpolates from the last to the
 * new coefficient across one tick and presses once the value reaches the target. _lastKf and
 * _takeKf carry that progress and are reset on Ready and Bet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Path;
using RocketGame.FsmPlayer;
using SolreTec.Common.Internal.Middleware;
using SolreTec.RocketGameMobile;
using SolreTec.TestBots;
using Google.Protobuf;

namespace SolreTec.RocketGameWL._SRC.TestBots
{
    public class TestBotPlayerRocketWeb : TestBotPlayer
    {
        /// <summary>
        /// Reused buffer for the bets that fit both the balance and the test limits.
        /// </summary>
        private List<int> _needBets = new List<int>();

        public MwBet CurrentBet => Model.Get<MwBet>($"P{PlayerIndex}PilotBet");
        private long _takeKf = 0;
        /// <summary>
        /// 100 is both the reset value and the floor used while interpolating.
        /// </summary>
        private long _lastKf = 100;

        public TestBotPlayerRocketWeb(int place, global::org.ElvoMex.Core.Model.DynamicModel model, SolreTec.TestBots.TestBotGameClient gameClient, SolreTec.TestBots.FastLogger logger)
            : base(place, model, gameClient, logger)
        {
        }

        protected override FSM CreatePlayerFsm(int playerIndex)
        {
            var fsm = new FSM();
            fsm.Add(new SPRocketInit(playerIndex, Model), "");
            fsm.Add(new SPRocketBetWait(playerIndex, Model), "");
            fsm.Add(new SPRocketCancelBet(playerIndex, Model), "");
            fsm.Add(new SPRocketTakeWait(playerIndex, Model), "");
            fsm.Add(new SPRocketTakeWin(playerIndex, Model), "");
            fsm.Add(new SPRocketTakeAuto(playerIndex, Model), "");
            fsm.Add(new SPRocketError(playerIndex, Model), "");
            fsm.Add(new SPRocketLose(playerIndex, Model), "");
            fsm.Add(new SPRocketReadyWeb(playerIndex, Model), "");
            fsm.Add(new SPRocketWaitWeb(playerIndex, Model), "");
            fsm.Add(new SPRocketBetWeb(playerIndex, Model), "");
            fsm.Add(new SPRocketWaitNextRoundWeb(playerIndex, Model), "");
            fsm.Add(new SPRocketPlayWeb(playerIndex, Model), "");
            return fsm;
        }

        protected override void PlayerStateUpdated(string newPlayerState)
        {
            switch (newPlayerState)
            {
                case "Ready":
                    {
                        _lastKf = 100;
                        _takeKf = 0;
                        // Final-test mode bets the whole balance truncated to int, and sets no bet
                        // when the balance is zero or negative.
                        if (TestCfg.Settings.SetMaxBetForTestFinal)
                        {
                            if (this.BalanceReal > 0)
                            {
                                // устанавливаем максимальную ставку по балансу
                                Model.Set($"P{Place}Bet", (int)BalanceReal);
                            }
                        }
                        else
                        {
                            var availableBalance = (int)BalanceReal;
                            int bet;
                            var availableBets = Model.GetArrayOfInt("BetArray");
                            // True only if the model's bet list exists and has an entry within
                            // both the balance and the MinBet to MaxBet range.
                            var maxAvailableBets = availableBets?.Any(x => x <= availableBalance && x >= TestCfg.Settings.MinBet && x <= TestCfg.Settings.MaxBet) == true;
                            if (!maxAvailableBets)
                            {
                                // Если доступных по балансу и настройкам тестов ставок нет, то ставим рандомное небольшое значение
                                bet = UnityEngine.Random.Range(TestCfg.Settings.MinBet, TestCfg.Settings.MaxBet);
                                // Integer Random.Range excludes MaxBet. The roll is rounded down
                                // to a multiple of ten and capped by the balance; for example
                                // MinBet 10, MaxBet 100 and a roll of 57 give 50, or 30 with a
                                // balance of 30.
                                bet = bet / 10 * 10;
                                bet = Math.Min(bet, availableBalance);
                            }
                            else
                            {
                                _needBets.Clear();
                                _needBets.AddRange(availableBets.Where(x => x <= availableBalance && x >= TestCfg.Settings.MinBet && x <= TestCfg.Settings.MaxBet));
                                var randomIndex = UnityEngine.Random.Range(0, _needBets.Count);
                                bet = _needBets[randomIndex];
                            }

                            Model.Set($"P{Place}Bet", bet);
                        }

                        // BetRate is a percentage: with 30, about three in ten Ready states
                        // schedule a press after a random wait of up to MaxWaitBet.
                        if (UnityEngine.Random.Range(0f, 100f) < TestCfg.Settings.BetRate)
                            Path = CPath.Create()
                                .Wait(UnityEngine.Random.Range(0f, TestCfg.Settings.MaxWaitBet))
                                .Action(() => Fsm.Invoke("OnBtn", "MainButton"));
                        break;
                    }
                case "Bet":
                    {
                        _lastKf = 100;
                        _takeKf = 0;
                        // The cancel press waits at least half a second.
                        if (UnityEngine.Random.Range(0f, 100f) < TestCfg.Settings.CancelRate)
                            Path = CPath.Create()
                                .Wait(UnityEngine.Random.Range(0.5f, TestCfg.Settings.MaxWaitCancelBet))
                                .Action(() => Fsm.Invoke("OnBtn", "MainButton"));
                        break;
                    }
                case "Error":
                    {
                        // The Error state is left by pressing the main button after a random wait
                        // of up to two seconds.
                        Path = CPath.Create().Wait(UnityEngine.Random.Range(0f, 2f)).Action(() => Fsm.Invoke("OnBtn", "MainButton"));
                        break;
                    }
                case "Play":
                    {
                        // Coefficient mode only stores a target, truncated from a random float
                        // between MinTakeKf and MaxTakeKf; the press itself comes from
                        // OnStateChanged.
                        if (TestCfg.Settings.TakeByKf)
                            _takeKf = (long)UnityEngine.Random.Range((float)TestCfg.Settings.MinTakeKf, (float)TestCfg.Settings.MaxTakeKf);
                        else
                            Path = CPath.Create().Wait(UnityEngine.Random.Range(0f, TestCfg.Settings.MaxWaitTake)).Action(() => Fsm.Invoke("OnBtn", "MainButton"));
                        break;
                    }
            }
        }

        public override void OnStateChanged(MwGameState state)
        {
            // Acts only with a target set, in coefficient mode, while the player is in Play and
            // the game status is Play.
            if (_takeKf <= 0 || !TestCfg.Settings.TakeByKf || LastPlayerState != "Play") return;
            if (state.Status != ZalmeNo.Internal.Proto.Stellar.PEventGameState.Play)
                return;

            var kf = state.KfValue;
            if (_lastKf == kf) return;
            var prevKf = _lastKf;
            // TickTime is in milliseconds and defaults to 200, giving 0.2 s of easing.
            var tickTime = Model.GetLong("TickTime", 200) / 1000f;
            // For example, easing from 150 to 250 with target 200 presses about halfway through
            // the tick. Path is set to null after the press, so this easing is no longer the bot's
            // current path.
            Path = CPath.Create()
                .EasingLinear(tickTime, prevKf, kf, (f) =>
                {
                    _lastKf = Math.Max((long) f, 100);
                    if (_lastKf >= _takeKf)
                    {
                        Fsm.Invoke("OnBtn", "MainButton");
                        Path = null;
                    }
                });
        }

        protected override string CollectCommonData()
        {
            return $"[Balance={BalanceReal}][Bet={CurrentBet}]";
        }
    }
}
