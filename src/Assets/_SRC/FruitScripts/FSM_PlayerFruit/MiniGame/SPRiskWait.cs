/*
 * Sends the risk bet to the server and waits for the answer. It holds the seat's UpdateBalanceLock
 * from entry until the state is left. A reply stores the won amount in the global DoubleWin field
 * and moves to RiskResultHilo. Errors return either to Ready or to ReadyHilo.
 */
using System;
using FruitSlots._SRC.Data;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;
using UnityEngine;

namespace FruitSlots._SRC.FSM_PlayerFruit.MiniGame
{
    public class SPRiskWait : AStatePlayerBaseFruit
    {
        public override string StateName => "WaitRiskHilo";
        
        private bool _isSmall;

        public SPRiskWait(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(PerformEnter);
            AddExit(ExitThis);
        }

        private void PerformEnter()
        {
            Model.Set(Field("UpdateBalanceLock"), true);
            
            FruitClient.Request(new PDoubleGameRequest()
                {
                    Bet = new PDoubleGameBet()
                    {
                        Bet = (ulong)Math.Clamp(Win, 0L, Cash.BalanceReal),
                        PlaceId = (uint)PlayerIndex
                    }
                }, null, false, PlayerIndex, false).ObserveOnMainThread().Subscribe(res =>
                {
                    // A reply without a bet counts as a win of zero, which later leads to the lose
                    // path.
                    var win = (long)(res.ResponseDouble.Bet?.Win ?? 0);
                    
                    Cash.BalanceOffsetStorage.SetBalanceOffset(AStateFruitBaseSubscriber.RISK_OFFSET, -win, PlayerIndex);

                    Model.Set("DoubleWin", win);
                    Parent.Change("RiskResultHilo");
                },
                err =>
                {
                    // Insufficient-money, insufficient-win-money and failed statuses end the mini
                    // game. Any other error sends the player back to ReadyHilo to choose again.
                    if (err is GameTcpException<PDoubleGameStatus> exc)
                    {
                        switch (exc.Status)
                        {
                            case PDoubleGameStatus.InsufficientMoney:
                            case PDoubleGameStatus.InsufficientWinMoney:
                            case PDoubleGameStatus.Failed:
                                Parent.Change("Ready");
                                return;
                        }
                    }

                    Parent.Change("ReadyHilo");
                });
        }

        private void ExitThis()
        {
            Model.Set(Field("UpdateBalanceLock"), false);
        }
    }
}
