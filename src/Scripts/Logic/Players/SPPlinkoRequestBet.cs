/*
 * The player's bet request. On entry it sends the current bet for the player's place together with
 * a balance request. When the answer comes, it checks the balance, launches the ball and returns
 * to Play. An error leads to Error, a bet re-check or Play. Leaving the state disposes a request
 * that is still pending.
 */
using System;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Plinko.Data;
using UniRx;

namespace SolreTec.Plinko.Players
{
    public class SPPlinkoRequestBet : ASPPlinkoBase
    {
        public override string StateName => "RequestBet";

        private IDisposable _request;

        public SPPlinkoRequestBet(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddExit(ExitThis);
        }

        private void EnterThis()
        {
            // With no connection, no request is sent and the player goes straight back to Play.
            if (!GameClient.IsConnected)
            {
                Parent.Change("Play");
                return;
            }

            var bet = Cash.Bet;
            // Taken before sending, so the check after the answer compares against the balance the
            // bet came from.
            var balanceBefore = Cash.BalanceReal;
            Stats.PlayerLogInfo($"DROP BALL: {bet}", "yellow");
            _request = Client
                .Request(new MwPlinkoRequest
                {
                    Bet = new MwPlinkoBet
                    {
                        Place = PlayerIndex,
                        Bet = bet
                    }
                }, GetBalanceRequest())
                .Subscribe(res =>
                {
                    var plinkoBet = res.ResponsePlinko.Bet;
                    if (plinkoBet != null)
                    {
                        // The expected move is win minus bet: a bet of 100 with a total win of 40
                        // should leave the real balance 60 lower.
                        Stats.StatsCheckBalance(plinkoBet.TotalWin - plinkoBet.Bet, balanceBefore, "DropBall");
                        DropBall(plinkoBet);
                    }

                    Parent.Change("Play");
                }, OnRequestError);
        }

        private void ExitThis()
        {
            _request?.Dispose();
        }

        private void DropBall(MwPlinkoBet bet)
        {
            // The win reaches the shown balance when the ball lands in its cup (the income view gives it back).
            if (bet.TotalWin > 0)
            {
                // A total win of 250 goes in as an offset of -250 under TakeWin for this player.
                Cash.BalanceOffsetStorage.ChangeBalanceOffset((int)EPlinkoBalanceOffset.TakeWin, -bet.TotalWin, PlayerIndex);
            }

            Model.EventManager.Invoke("DropNewBall", bet);
        }

        private void OnRequestError(Exception error)
        {
            Stats.PlayerLogError($"DROP BALL ERROR: {error}", "red");
            if (error is GameTcpException<MwResponseGameStatus> tcpEx)
            {
                switch (tcpEx.Status)
                {
                    // Insufficient balance shows the translated error and returns here, so the
                    // Play change below is skipped.
                    case MwResponseGameStatus.ErrorInsufficientBalance:
                        Model.Set(Field("Error"), Text.Get("app.error.balance"));
                        Parent.Change("Error");
                        return;
                    case MwResponseGameStatus.ErrorWrongBet:
                        CheckBetDegradation();
                        break;
                }
            }

            Parent.Change("Play");
        }
    }
}
