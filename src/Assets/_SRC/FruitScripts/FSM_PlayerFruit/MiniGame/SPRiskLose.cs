/*
 * Ends a lost risk round. Entering plays the lose sound, marks the seat as lost and clears the
 * seat's RiskGameActive flag. A one-shot callback after a delay of 1 then returns the seat to
 * Ready.
 */
using FruitSlots._SRC.Data;
using org.ElvoMex.Core.Model;
using UnityEngine;

namespace FruitSlots._SRC.FSM_PlayerFruit.MiniGame
{
    public class SPRiskLose : AStatePlayerBaseFruit
    {
        public override string StateName => "RiskLose";
        public SPRiskLose(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
            AddOne(Change, 1);
        }

        private void Enter()
        {
            Model.EventManager.Invoke("OnSoundManagerPlay", "tor_lose");
            
            PlayerStatus = EFruitPlayerStatus.Lose;
            
            Model.Set(Field("RiskGameActive"), false);
        }

        private void Change()
        {
            Parent.Change("Ready");
        }
    }
}
