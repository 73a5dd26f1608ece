/*
 * Places the player's bet with the game server and waits for the answer. Entering creates a new
 * transaction id, notes the real balance and sends the request. The reply either stores the
 * accepted bet and moves to Bet, or a next state is picked from the error status. A polling loop
 * checks the server's current bets so that an accepted bet whose reply was lost is still taken up.
 * The pending request is disposed on exit, on disconnect or when the round moves on, so a late
 * reply no longer switches states.
 */
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Middleware;
using SolreTec.FsmPlayer;
using SolreTec.GameStats;
using SolreTec.SingleGameCommon.Client;
using System;
using UniRx;
using UnityEngine;
using Translation = org.ElvoMex.Core.Translation;

namespace RocketGame.FsmPlayer
{
    public class SPRocketBetWait : ASPRocketBase
    {
        public override string StateName => "BetWait";

        /// <summary>
        /// New on each entry, sent with the request and written into the log lines so the bet can
        /// be traced.
        /// </summary>
        private ByteString _trx;
        private IDisposable _request;
        /// <summary>
        /// Real balance at entry, which is the baseline StatsCheckBalance compares against.
        /// </summary>
        private long _balanceBefore;


        public SPRocketBetWait(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddExit(Exit);
            // Polls CheckCurrentBets while waiting, as a fallback when the reply never arrives.
            AddLoop(CheckCurrentBets, 0.2f, 0.5f);
            Bind("OnDisconnect", DisposeRequest);
        }

        public void Enter()
        {
            _trx = InternalUtils.CreateTrx();
            _balanceBefore = Cash.BalanceReal;
            PlaceBet();
        }

        private void Exit()
        {
            _request?.Dispose();
        }

        private void DisposeRequest()
        {
            Stats.PlayerLogInfo("Disposing bet request...", "red");
            _request?.Dispose();
        }

        private void PlaceBet()
        {
            // Without a connection no request is sent, and the state falls back to the base
            // ReturnState.
            if (!GameClient.IsConnected)
            {
                Stats.Stats.AddStat("PlaceBetGameClientNotConnected");
                Parent.Change(ReturnState());
                return;
            }
            Stats.PlayerLogInfo($"[trx={_trx.ToBase64()}] PLACING BET: {Cash.Bet}", "yellow");
            Stats.Stats.AddStat("PlaceBetTryCount");
            var timeStart = DateTime.Now;
            // Kf carries the auto-grab rate when autoplay data exists, and 0 otherwise.
            _request = Client.Request(new MwRocketRequest
            {
                Trx = _trx,
                PlaceBet = new MwBet
                {
                    Place = PlayerIndex,
                    Bet = Cash.Bet,
                    Kf = AutoPlayData?.AutoGrabRate ?? 0
                }
            }, GetBalanceRequest()).Subscribe(delegate (MwResponse res)
            {
                Stats.SetPing(timeStart, "PlaceBetPing");
                // A reply without a bet counts as no bet, so the expected balance change is 0 and
                // the player goes to Wait.
                if (res.ResponseRocket.Bet == null)
                {
                    Debug.LogError("Bet == NULL");
                    Stats.Stats.AddStat("PlaceBetErrorNull");
                    GoToWait();
                    Stats.StatsCheckBalance(0, _balanceBefore, "PlaceBetErrorNull");
                    return;
                }
                Stats.PlayerLogInfo($"Bet placed successfully! {res.ResponseRocket.Bet}", "green");
                FindSuccessBet(res.ResponseRocket.Bet, _trx);
            }, delegate (Exception err)
            {
                Stats.PlayerLogError($"[trx={_trx.ToBase64()}] PLACE BET ERROR: {err}", "red");
                // The server status decides the next state. Insufficient balance shows the
                // translated error, a timeout or a lost or broken transaction first checks whether
                // the server holds the bet anyway, and any other status returns through
                // ReturnState.
                if (err is GameTcpException<MwResponseGameStatus> gameTcpException)
                {
                    Stats.Stats.AddStat("PlaceBetError" + gameTcpException.Status.ToString());
                    switch (gameTcpException.Status)
                    {
                        case MwResponseGameStatus.ErrorInsufficientBalance:
                            Model.Set(Field("Error"), Translation.Text.Get("app.error.balance"));
                            Parent.Change("Error");
                            return;
                        case MwResponseGameStatus.ErrorTimeout:
                        case MwResponseGameStatus.ErrorTransactionNotFound:
                        case MwResponseGameStatus.ErrorBrokenGameStates:
                            // The request may have gone through on the server despite the error,
                            // so a bet found for this player is handled like a successful reply.
                            if (TryFindPlayerBet(out var bet))
                            {
                                Stats.Stats.AddStat("BetIncorrectlyHandleStateBetWait");
                                Stats.PlayerLogWarn($"[trx={_trx.ToBase64()}] FOUND INCORRECTLY HANDLE BET in BetWait state: {bet}");
                                FindSuccessBet(bet, _trx);
                                return;
                            }
                            GoToWait();
                            return;
                    }
                    Parent.Change(ReturnState());
                }
                else
                {
                    // Errors that carry no server status also raise HelpHardSetActive for this
                    // player.
                    Model.EventManager.Invoke(Event("HelpHardSetActive"), true);
                    Stats.Stats.AddStat("PlaceBetErrorUnknown" + err.Message);
                    Parent.Change(ReturnState());
                }
            });
        }


        /// <summary>
        /// Shared by the reply handler, the error recovery and the polling loop, and trx is null
        /// when called from polling, so that log line shows no id.
        /// </summary>
        private void FindSuccessBet(MwBet bet, ByteString trx = null)
        {
            Rocket.PilotBet = bet;
            Stats.PlayerLogInfo($"[trx={trx?.ToBase64()}] PLACE BET SUCCESS", "green");
            Stats.Stats.AddStat("PlaceBetSuccess");
            // A lucky bet is not taken from the real balance, so the expected change is 0, and the
            // stake comes off the Lucky balance offset instead.
            if (bet.IsLucky)
            {
                Stats.Stats.AddStat("PlaceBetLucky");
                // The defaults long.MaxValue and long.MinValue make the first lucky bet set both
                // min and max. For example, a run of 7 with max 5 and min 3 gives max 7 and leaves
                // min at 3, and then 0 is stored with the true flag as the new run count.
                var noDropMin = Stats.Stats.GetStat("LuckyBetNoDropMin", long.MaxValue);
                var noDropMax = Stats.Stats.GetStat("LuckyBetNoDropMax", long.MinValue);
                var noDropRounds = Stats.Stats.GetStat("LuckyBetNoDropRounds", 0L);
                if (noDropRounds > noDropMax)
                {
                    Stats.Stats.AddStat("LuckyBetNoDropMax", noDropRounds, true);
                }
                if (noDropRounds < noDropMin)
                {
                    Stats.Stats.AddStat("LuckyBetNoDropMin", noDropRounds, true);
                }
                Stats.Stats.AddStat("LuckyBetNoDropRounds", 0L, true);
                Stats.StatsCheckBalance(0, _balanceBefore, "PlaceBetLucky");
                // The offset is lowered by the local stake Cash.Bet, not by the server's bet.Bet.
                Cash.BalanceOffsetStorage?.ChangeBalanceOffset((int)BalanceOffsetType.Lucky, -Cash.Bet, PlayerIndex, false);
                Model.EventManager.Invoke(Event("OnLuckyBetEvent"));
            }
            else
            {
                // For a normal bet the real balance should drop by Cash.Bet, and the count of
                // rounds without a lucky bet grows by one.
                Stats.StatsCheckBalance(-Cash.Bet, _balanceBefore, "PlaceBet");
                Stats.Stats.AddStat("PlaceBetSum", bet.Bet);
                Stats.Stats.AddStat("LuckyBetNoDropRounds", 1L);
            }
            Parent.Change("Bet");
        }

        private void CheckCurrentBets()
        {
            // Only a bet with status Accept counts here, and bets in any other status are left to
            // the request reply.
            if (TryFindPlayerBet(out var bet) && bet.Status == MwBetStatus.Accept)
            {
                Stats.PlayerLogInfo("FOUND INCORRECTLY HANDLE BET in BetWait", "yellow");
                Stats.Stats.AddStat("PlaceBetSuccessUnhandled");
                FindSuccessBet(bet);
            }
        }

        protected override void SetLoseState()
        {
            // The round moved on while the request was pending, so the request is dropped and the
            // player waits for the next round instead of joining.
            DisposeRequest();
            GoToWait();
        }

        protected override void SetPlayState()
        {
            DisposeRequest();
            GoToWait();
        }

        private void GoToWait()
        {
            Parent.Change("Wait");
        }
    }
}
