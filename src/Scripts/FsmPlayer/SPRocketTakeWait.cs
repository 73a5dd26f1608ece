/*
 * Runs the wait state after a player asks to take a pilot bet. It sends a take request and retries
 * it on failure. It also watches the live bet list in case the win arrives by another path. Enter
 * blocks balance updates, creates a transaction id and fires the first request, and Exit lifts the
 * block and disposes the subscription. The response, error and loop callbacks share
 * `_requestProcess` and `_retried`. They all leave through `Parent.Change`, going to "Take" on a
 * win or to a fallback state otherwise.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using static org.ElvoMex.Core.Log;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using Plugins.log4uni.Scripts;
using Stats;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace RocketGame.FsmPlayer
{
    public class SPRocketTakeWait : ASPRocketBase
    {
        /// <summary>
        /// Counts retries beyond the first request, so with 4 a single entry sends at most five
        /// requests before giving up.
        /// </summary>
        private const int RetryCount = 4;
        private IDisposable _request;
        private int _retried;
        /// <summary>
        /// True while a request is in flight. It stops RetryLoop and TakeBetRequest from starting a
        /// second request.
        /// </summary>
        private bool _requestProcess;
        /// <summary>
        /// Created once per Enter and reused by every retry, so all attempts for one take carry the
        /// same transaction id.
        /// </summary>
        private Google.Protobuf.ByteString _trx;

        public override string StateName => "TakeWait";

        public SPRocketTakeWait(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddExit(Exit);

            // CheckPilotBet runs every 0.3 and RetryLoop every 0.5. Both run alongside the pending
            // request.
            AddLoop(CheckPilotBet, .3f);
            AddLoop(RetryLoop, .5f);
            // A disconnect clears the in-flight flag, so the next RetryLoop tick can spend a retry
            // on a new request.
            Bind("OnDisconnect", DisposeRequest);
        }

        public void Enter()
        {
            if (Rocket.PilotBet == null)
            {
                Stats.PlayerLogError("Local bet is NULL!");
                Parent.Change("Play");
                return;
            }
            if (!SolreTec.CommonUtils.BalanceOffsetMode)
            {
                // Balance updates stay blocked until Exit, but only outside offset mode. In offset
                // mode the win is applied through the offset storage in ApplyPlayerBet instead.
                Cash.BalanceUpdateBlock = true;
            }
            _trx = InternalUtils.CreateTrx();
            _requestProcess = false;
            _retried = 0;
            TakeBetRequest();
        }

        private void Exit()
        {
            if (!SolreTec.CommonUtils.BalanceOffsetMode)
            {
                Cash.BalanceUpdateBlock = false;
            }
            _request?.Dispose();
        }

        private void CheckPilotBet()
        {
            // A bet counts as handled elsewhere only when it is for this seat and this bet id, the
            // round is past betting, and it has a positive win. The pending request is then
            // dropped and the bet applied directly.
            var bet = Rocket.CurrentPilotBets.FirstOrDefault(b => b.Place == PlayerIndex && Rocket.PilotBet.BetId == b.BetId);
            if (bet != null && Rocket.State.Status != PEventGameState.Bet && bet.Win > 0)
            {
                Stats.PlayerLogWarn($"FOUND INCORRECTLY HANDLE BET in TakeWait state: {bet}");
                Stats.Stats.AddStat("BetIncorrectlyHandleStateTakeWait", 1);
                DisposeRequest();
                ApplyPlayerBet(bet);
            }
        }

        public void DisposeRequest()
        {
            _request?.Dispose();
            _requestProcess = false;
        }

        private void TakeBetRequest()
        {
            // With auto grab on, or with a request already pending, nothing is sent and no retry
            // is spent here.
            if (_requestProcess || AutoPlayData is {AutoGrabEnabled: true})
            {
                return;
            }

            // Returns without setting `_requestProcess`, so each later RetryLoop tick spends one
            // retry.
            if (!GameClient.IsConnected)
            {
                Stats.Stats.AddStat("TakeBetGameClientNotConnected", 1);
                return;
            }
            
            Stats.PlayerLogInfo($"[trx={_trx.ToBase64()}] TAKING BET: {Rocket.PilotBet}", "yellow");
            Stats.Stats.AddStat("TakeBetTryCount", 1);
            // Saved before the request, so the stats check can compare the reported win with the
            // balance change.
            var balanceBefore = Cash.BalanceReal;
            var timeStart = DateTime.Now;
            _requestProcess = true;
            _request = Client
                .Request(
                    new MwRocketRequest
                    {
                        Trx = _trx,
                        TakeBet = new MwTakeBet {Place = Rocket.PilotBet.Place, BetId = Rocket.PilotBet.BetId,
                            Value = Rocket.State.KfValue, Tick = Rocket.State.Tick}
                    },
                    GetBalanceRequest(), true)
                .Subscribe((res) =>
                {
                    _requestProcess = false;
                    Stats.SetPing(timeStart, "TakeBetPing");
                    
                    // PilotBet is overwritten even when the response holds no bet.
                    Rocket.PilotBet = res.ResponseRocket.Bet;
                    if (res.ResponseRocket.Bet != null)
                    {
                        Stats.StatsCheckBalance(res.ResponseRocket.Bet.Win, balanceBefore, "TakeBet");
                        Stats.Stats.AddStat("TakeBetSuccess", 1);
                        Stats.Stats.AddStat("TakeBetWin", res.ResponseRocket.Bet.Win);
                        Stats.PlayerLogInfo("[trx=" + _trx.ToBase64() + "] TAKE BET SUCCESS", "green");
                        ApplyPlayerBet(res.ResponseRocket.Bet);
                    }
                    else
                    {
                        Stats.Stats.AddStat("TakeBetResponseBetNULL", 1);
                        Parent.Change(ReturnStateAfterTake());
                    }
                }, (err) =>
                {
                    _requestProcess = false;
                    Stats.PlayerLogError($"[trx={_trx.ToBase64()}] TAKE BET ERROR: {err}", "red");
                    // Two game statuses end the wait at once. Any other error, or a non-game
                    // error, falls through to the retry path.
                    if (err is GameTcpException<MwResponseGameStatus> a)
                    {
                        Stats.Stats.AddStat("TakeBetError" + a.Status, 1);
                        switch (a.Status)
                        {
                            case MwResponseGameStatus.ErrorWrongState:
                                Parent.Change("Lose");
                                return;
                            case MwResponseGameStatus.ErrorWrongBetState:
                                DisposeRequest();
                                Parent.Change(ReturnStateAfterTake());
                                return;
                        }
                    }

                    // While retries remain, this error starts the next attempt at once instead of
                    // leaving the state.
                    if (RetryRequest())
                    {
                        return;
                    }

                    Parent.Change(ReturnState());
                });
        }

        private void RetryLoop()
        {
            if (_requestProcess)
            {
                return;
            }
            
            // When `_retried` has already reached 4, the next call returns false and the state is
            // left through ReturnState.
            if (!RetryRequest())
            {
                Parent.Change(ReturnState());
            }
        }

        /// <summary>
        /// Example: with `_retried` at 3, the call raises it to 4 and sends a request. The
        /// following call finds 4 and returns false.
        /// </summary>
        private bool RetryRequest()
        {
            if (_retried < RetryCount)
            {
                _retried++;
                Stats.PlayerLogWarn("TAKE BET RETRY");
                TakeBetRequest();
                return true;
            }

            return false;
        }

        protected virtual void ApplyPlayerBet(MwBet bet)
        {
            Rocket.PilotBet = bet;
            if (SolreTec.CommonUtils.BalanceOffsetMode)
            {
                // The negative win is passed as the offset change.
                Cash.BalanceOffsetStorage.ChangeBalanceOffset(4, -bet.Win, PlayerIndex);
            }
            Rocket.Status = EPilotPlayerStateType.Win;
            Parent.Change("Take");
        }

        /// <summary>
        /// Maps the round status to a fallback state. Betting gives "Ready", play gives "Play", and
        /// any other status gives "Lose".
        /// </summary>
        protected override string ReturnState()
        {
            switch (Rocket.State.Status)
            {
                case PEventGameState.Bet:
                    return "Ready";
                case PEventGameState.Play:
                    return "Play";
            }

            return "Lose";
        }

        protected string ReturnStateAfterTake()
        {
            // Used when the server reports no bet to take. During play the player goes to "Wait",
            // otherwise to "Ready".
            if (Rocket.State.Status == PEventGameState.Play) return "Wait";
            return "Ready";
        }
    }
}
