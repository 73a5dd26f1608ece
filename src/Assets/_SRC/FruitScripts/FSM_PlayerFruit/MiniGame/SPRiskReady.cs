/*
 * Lets the player pick a risk mini-game action with the double button: halve or double the staked
 * win, bet small or big, or take the win. On entry the win is recorded in bet units as
 * _startWinBets, with _multi set to 1. Each halve or double rescales the stake from that base,
 * rewrites Win and the risk balance offset, and recomputes which sectors may be chosen. Choosing
 * small or big hands off to WaitRiskHilo and taking returns to Ready. A periodic check also
 * returns to Ready when the real balance is no more than BetCost.
 */
using System.Collections.Generic;
using System.Linq;
using FruitSlots._SRC.Data;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Dissolves;
using org.ElvoMex.Core.Model;
using SolreTec.Common.Device;
using UnityEngine;

namespace FruitSlots._SRC.FSM_PlayerFruit.MiniGame
{
    public class SPRiskReady : ASPBaseFruitInput
    {
        public override string StateName => "ReadyHilo";

        /// <summary>
        /// Stake factor relative to the win on entry; it only ever changes by a factor of 0.5 or 2.
        /// </summary>
        private double _multi;
        private long _startWinBets;
        
        public SPRiskReady(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddExit(ExitThis);

            // Polled every 0.1 while this state is active.
            AddLoop(CheckBalance, .1f);
            
            this.Bind<ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
        }

        protected void EnterThis()
        {
            PlayerStatus = EFruitPlayerStatus.Ready;

            ResetStartValues();
            Model.Set(Field("RiskGameActive"), true);
            
            UpdateSectors();
            
            // Take is preselected, so pressing the button straight away keeps the win.
            SelectBySector(AStatePlayerBaseFruit.TAKE_RISK_SECTOR);
        }

        private void ExitThis()
        {
            SelectSector = 0;
        }

        private void CheckBalance()
        {
            if (Cash.BalanceReal <= BetCost)
            {
                Parent.Change("Ready");
                return;
            }
        }

        protected void UpdateSectors()
        {
            List<int> activeSectors = new List<int>();
            
            // The list collects the sectors to switch off. Halving is blocked when the halved
            // stake would be one unit or less. With 4 start units, halving is allowed at
            // multiplier 1 (giving 2) but blocked at 0.5, where it would leave 1.
            if (_startWinBets * _multi * 0.5 <= 1)
            {
                activeSectors.Add(AStatePlayerBaseFruit.HALVE_RISK_SECTOR);
            }
            // Doubling is blocked when the doubled stake costs more than the real balance. For
            // example, 4 units at multiplier 1 with BetCost 100 needs 800.
            if (_startWinBets * _multi * 2 * BetCost > Cash.BalanceReal)
            {
                activeSectors.Add(AStatePlayerBaseFruit.DOUBLE_RISK_SECTOR);
            }

            SelectableSectors = AStatePlayerBaseFruit.RiskSectors;
            // The risk sectors that are not blocked become the active ones, and only these are
            // accepted by Click.
            ActiveSectors = AStatePlayerBaseFruit.RiskSectors.Except(activeSectors).ToList().ToArray().ToList();

            if (!activeSectors.Contains(SelectSector))
            {
                SetActiveToSelected(SelectSector);
            }
        }
        
        private void ResetStartValues()
        {
            _multi = 1;
            // Integer division drops any part of Win below one BetCost, so a Win of 450 with
            // BetCost 100 gives a base of 4.
            _startWinBets = Win / BetCost;
        }

        public void OnDeviceEvent(ECustomInputCode key, bool value)
        {
            if (!CheckAvailableInput()) return;

            // Actions fire on release; presses are ignored.
            if (!value)
            {
                switch (key)
                {
                    case ECustomInputCode.DoubleButton:
                        Click(CurrentSector);
                        SetInputTime();
                        break;
                    case ECustomInputCode.ScrollMoveDown:
                    case ECustomInputCode.ScrollMoveUp:
                        // Sectors are recomputed only when MoveScroll reports true.
                        if (MoveScroll(key, value)) UpdateSectors();
                        break;
                }
            }
        }

        private void Click(int buttonId)
        {
            // Inactive sectors are ignored, so a blocked halve or double does nothing.
            if (!ActiveSectors.Contains(buttonId))
            {
                return;
            }
            Model.EventManager.Invoke("OnSoundManagerPlay", "btn_any");
            switch (buttonId)
            {
                case AStatePlayerBaseFruit.HALVE_RISK_SECTOR:
                    ChangeBet(0.5f);
                    break;
                case AStatePlayerBaseFruit.DOUBLE_RISK_SECTOR:
                    ChangeBet(2);
                    break;
                case AStatePlayerBaseFruit.RISK_SMALL_SECTOR:
                    ActiveSectors = new List<int>(AStatePlayerBaseFruit.RISK_SMALL_SECTOR);
                    Ready(true);
                    break;
                case AStatePlayerBaseFruit.RISK_BIG_SECTOR:
                    ActiveSectors = new List<int>(AStatePlayerBaseFruit.RISK_BIG_SECTOR);
                    Ready(false);
                    break;
                case AStatePlayerBaseFruit.TAKE_RISK_SECTOR:
                    Take();
                    break;
            }
        }

        /// <summary>
        /// Вызывается при выборе одного из секторов (x2 и /2)
        /// </summary>
        /// <param name="rate">Скаляр ставки (0.5 или 2)</param>
        private void ChangeBet(float rate)
        {
            var risk = _multi * rate;
            // The new stake in bet units is truncated. A start of 4 halved at multiplier 0.5 gives
            // a multiplier of 0.25 and a stake of 1.
            var bet = (long)(_startWinBets * risk);

            // A stake below one unit, or one the balance check rejects, leaves _multi, Win and the
            // offset unchanged.
            if (bet < 1 || !CheckAvailableBalance((int)bet * BetCost, "BalanceReal", "ReadyHilo", true))
                return;
            
            _multi = risk;
            Win = bet * BetCost;
            
            // Records the staked win as a negative risk offset for this seat, replacing the
            // previous risk offset.
            Cash.BalanceOffsetStorage.SetBalanceOffset(AStateFruitBaseSubscriber.RISK_OFFSET, -Win, PlayerIndex);
            Model.EventManager.Invoke(Event("WinBetChanged"), Win);

            UpdateSectors();
        }
        
        private void Ready(bool isSmall)
        {
            Model.Set(Field("IsSmallHilo"), isSmall);
            Parent.Change("WaitRiskHilo");
        }

        private void Take()
        {
            // Clears the double display, the win and the seat's risk offset before returning to
            // Ready.
            Model.EventManager.Invoke(Event("SetDoubleValue"), 0);
            Win = 0;
            Cash.BalanceOffsetStorage.Reset(AStateFruitBaseSubscriber.RISK_OFFSET, PlayerIndex);
            Parent.Change("Ready");
        }
    }
}
