/*
 * Cancels the player's placed bet on the server. Entering clears autoplay, creates a transaction
 * id and sends a cancel request for the stored pilot bet. Success clears the bet and goes to
 * Ready, and failures go to Error or to the state ReturnState derives from the round phase and the
 * server's view of the bet. The request is disposed on exit, on disconnect and when the round
 * moves on, so a late reply no longer changes state.
 */
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Middleware;
using SolreTec.FsmPlayer;
using SolreTec.GameStats;
using SolreTec.RocketGame.Menu;
using SolreTec.SingleGameCommon.Client;
using System;
using UniRx;
using Translation = org.ElvoMex.Core.Translation;

namespace RocketGame.FsmPlayer
{
    public class SPRocketCancelBet : ASPRocketBase
    {
        public override string StateName => "BetCancel";

        private IDisposable _request;
        private ByteString _trx;

        public SPRocketCancelBet(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddExit(Exit);
            Bind("OnDisconnect", DisposeRequest);
        }

        public void Enter()
        {
            // Autoplay data is cleared first, so it stays cleared even when the cancel fails.
            AutoPlayData = null;
            _trx = InternalUtils.CreateTrx();
            CancelBet();
        }

        private void Exit()
        {
            _request?.Dispose();
        }

        public void DisposeRequest()
        {
            _request?.Dispose();
        }

        private void CancelBet()
        {
            if (!GameClient.IsConnected)
            {
                // Without a connection the bet stays, and the player returns to Bet.
                Stats.Stats.AddStat("CancelBetGameClientNotConnected");
                Parent.Change("Bet");
                return;
            }
            Stats.PlayerLogInfo($"[trx={_trx.ToBase64()}] CANCELING BET: {Rocket.PilotBet}", "yellow");
            Stats.Stats.AddStat("CancelBetTryCount");
            var timeStart = DateTime.Now;
            long balanceBefore = Cash.BalanceReal;
            // Place and BetId come from Rocket.PilotBet, which must be set on entry or this
            // throws.
            _request = Client.Request(new MwRocketRequest
            {
                Trx = _trx,
                CancelBet = new MwCancelBet
                {
                    Place = Rocket.PilotBet.Place,
                    BetId = Rocket.PilotBet.BetId
                }
            }, GetBalanceRequest()).Subscribe(delegate 
            {
                Stats.SetPing(timeStart, "CancelBetPing");
                // For the expected change, a normal bet with Cash.Bet 100 should raise the real
                // balance by 100 from balanceBefore, and a lucky bet should leave it unchanged.
                Stats.StatsCheckBalance(Rocket.PilotBet.IsLucky ? 0 : Cash.Bet, balanceBefore, "CancelBet");
                Rocket.PilotBet = null;
                Stats.Stats.AddStat("CancelBetSuccess");
                Stats.PlayerLogInfo($"[trx={_trx.ToBase64()}] CANCEL BET SUCCESS", "green");
                Parent.Change("Ready");
            }, delegate (Exception err) 
            {
                Stats.PlayerLogError($"[trx={_trx.ToBase64()}] CANCEL BET ERROR: {err}", "red");
                if (err is GameTcpException<MwResponseGameStatus> e)
                {
                    Stats.Stats.AddStat("CancelBetError" + e.Status.ToString());
                    // Insufficient balance goes to Error with the translated text, and a lost or
                    // broken transaction uses ReturnState. Any other status falls through to the
                    // unknown-error path below.
                    switch (e.Status)
                    {
                        case MwResponseGameStatus.ErrorInsufficientBalance:
                            Model.Set(Field("Error"), Translation.Text.Get("app.error.balance"));
                            Parent.Change("Error");
                            return;
                        case MwResponseGameStatus.ErrorTransactionNotFound:
                        case MwResponseGameStatus.ErrorBrokenGameStates:
                            Parent.Change(ReturnState());
                            return;
                    }
                }
                Stats.Stats.AddStat("CancelBetErrorUnknown" + err.Message);
                Parent.Change(ReturnState());
            });
        }
        /// <summary>
        /// Picks where to go after a failed cancel from the round phase. In the Bet phase the
        /// player goes to Bet if the server still has an accepted bet for this player, and to Ready
        /// otherwise. In the Play phase the player goes to Play, and in any other phase to Lose.
        /// </summary>
        protected override string ReturnState()
        {
            switch (Rocket.State.Status)
            {
                case ZalmeNo.Internal.Proto.Stellar.PEventGameState.Bet:
                    {
                        if (TryFindPlayerBet(out var bet) && bet.Status == MwBetStatus.Accept)
                        {
                            return "Bet";
                        }
                        return "Ready";
                    }
                case ZalmeNo.Internal.Proto.Stellar.PEventGameState.Play:
                    return "Play";
            }
            return "Lose";

        }
        protected override void SetLoseState()
        {
            // The round moved on during the cancel, so the request is dropped and the player
            // waits.
            DisposeRequest();
            Parent.Change("Wait");
        }

        protected override void SetPlayState()
        {
            DisposeRequest();
            Parent.Change("Wait");
        }
    }
}
