/*
 * Idle betting state between rounds. Every half second it moves to WaitRound once any seat has a
 * confirmed bet, or otherwise to a pending reload state if one is named. It sets FieldIdleActive
 * after 10 seconds in the state, which Reels reads to start idle lighting, and clears the flag on
 * exit.
 */
using System;
using FruitSlots.InternalFruit;
using ZalmeNo.Internal.Proto.Stellar;
using FruitSlots._SRC.Data;
using FruitSlots._SRC.Data.Events;
using SolreTec;
using SolreTec.Common.SingleGames;

namespace FruitSlots._SRC.FSM_Fruit
{
    public class SReadyFruit : ASGameBaseFruit
    {
        private DateTime _timeReadyStart;
        public override string StateName => "Ready";
        public override EFruitGameStatus GameStatus => EFruitGameStatus.Bet;
        
        public SReadyFruit()
        {
            AddEnter(EnterThis);
            AddExit(ExitThis);
            AddLoop(CheckUpdate, 0.5f);
            AddLoop(CheckIdleActive, 0.5f);
            // The flag is also rechecked when FruitSlotMain reports a newly activated state,
            // besides the half-second loop.
            Bind("OnStateActivatedListChanged", CheckIdleActive);
        }

        public void EnterThis()
        {
            _timeReadyStart = DateTime.Now;
            CheckIdleActive();
        }
        
        private void CheckIdleActive() =>
            Model.Set("FieldIdleActive", DateTime.Now.Subtract(_timeReadyStart).TotalSeconds > 10);

        private void CheckUpdate()
        {
            if (GetPlayerBets().Count > 0)
            {
                Parent.Change("WaitRound");
                return;
            }

            string reloadStateName = CommonUtils.GetReloadStateName();
            if (!string.IsNullOrEmpty(reloadStateName))
            {
                Parent.Change(reloadStateName);
            }
        }

        private void ExitThis()
        {
            Model.Set("LastStateActivated", false);
            Model.Set("FieldIdleActive", false);
        }
    }
}
