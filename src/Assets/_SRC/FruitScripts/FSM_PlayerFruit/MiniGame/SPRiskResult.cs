/*
 * Resolves a risk round once the server has answered. On entry it reads DoubleWin, records it as
 * the seat's negative risk offset, and shows a random target value that agrees with the outcome.
 * After a one-shot delay of 1 it moves to RiskWin. If the win is zero, it instead clears Win and
 * moves to RiskLose.
 */
using FruitSlots._SRC.Data;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;

namespace FruitSlots._SRC.FSM_PlayerFruit.MiniGame
{
    public class SPRiskResult : AStatePlayerBaseFruit
    {
        public override string StateName => "RiskResultHilo";
        private long _win;
        public SPRiskResult(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(PerformEnter);
            AddOne(SetResult, 1f);
        }

        private void PerformEnter()
        {
            Cash.BalanceOffsetStorage.SetBalanceOffset(AStateFruitBaseSubscriber.RISK_OFFSET, -Model.GetLong("DoubleWin"), PlayerIndex);

            _win = Model.GetLong("DoubleWin");
            
            var isSmall = Model.Get<bool>(Field("IsSmallHilo"));
            // Unity's integer Random.Range excludes the upper bound, so the value is 1–7 for small
            // or 8–14 for big. A win draws from the side the player picked, and a loss draws from
            // the other side.
            var result = _win > 0
                ? isSmall ? Random.Range(1, 8) : Random.Range(8, 15)
                : !isSmall? Random.Range(1, 8): Random.Range(8, 15);
            Model.EventManager.Invoke(Event("DoubleTargetValue"), result);
        }

        private void SetResult()
        {
            if (_win > 0)
            {
                SetWin();
            }
            else
            {
                SetLose();
            }
        }

        private void SetLose()
        {
            PlayerStatus = EFruitPlayerStatus.Lose;
            Win = 0;
            Parent.Change("RiskLose");
        }

        private void SetWin()
        {
            Parent.Change("RiskWin");
        }
    }
}
