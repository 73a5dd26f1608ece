/*
 * Shows a round's win for the seat. On entry it takes the totals from PlayerStateBet, sets Win,
 * highlights the winning sectors and shows a tooltip. After a one-shot delay of 2.5 the win counts
 * as complete. A loop every 0.2 returns to Ready once the game is back in Bet status, or as soon
 * as the real balance falls below the win.
 */
using System.Linq;
using FruitSlots._SRC.Data;
using org.ElvoMex.Core.Model;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    public class SPWin : AStatePlayerBaseFruit
    {
        private bool _winComplete = false;
        private long _win;

        public override string StateName => "WinState";

        public SPWin(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(PerformEnter);
            AddOne(Change, 2.5f);
            AddLoop(WaitBetState, 0.2f);
        }

        private void PerformEnter()
        {
            _winComplete = false;
            PlayerStatus = EFruitPlayerStatus.Win;

            var bet = PlayerStateBet;
            _win = (long)bet.TotalWin;
            
            ShowWin();

            var places = bet.Places.Where(x => x.Win != 0).ToArray();
            
            // With several winning places, the tooltip gets -1 as the bet count and 0 as the
            // multiplier, so it shows only the total.
            if (places.Length > 1)
            {
                Model.EventManager.Invoke(Event("ShowTooltip"), -1, BetCost, 0, _win);
                return;
            }

            Model.EventManager.Invoke(Event("ShowTooltip"), (int)places[0].BetCount, BetCost, places[0].Multi, _win);
        }

        private void ShowWin()
        {
            Model.EventManager.Invoke(Event("WinShow"), PlayerStateBet);

            Win = (long)PlayerStateBet.TotalWin;

            ActiveSectors = PlayerStateBet.Places.Where(bet => bet.Win != 0)
                .Select(bet => bet.Symbol + 1).ToList();
            
            Model.EventManager.Invoke(Event("OnPlayWinSector"), ActiveSectors);
        }

        private void Change()
        {
            _winComplete = true;
        }

        private void WaitBetState()
        {
            // && binds before ||, so a balance below the win is enough to leave, even before the
            // win is complete.
            if (GameStatus == EFruitGameStatus.Bet && _winComplete || Cash.BalanceReal < _win)
            {
                Model.EventManager.Invoke(Event("WinHardStop"));
                Parent.Change("Ready");
            }
        }
    }
}
