/*
 * Player-level state that shows the doubled win. On enter it marks the player as winning, copies
 * DoubleWin into Win and raises ShowWinMessage with 0.9f, then a one-shot action moves to
 * ReadyHilo.
 */
using FruitSlots._SRC.Data;

namespace FruitSlots._SRC.FSM_PlayerFruit.MiniGame
{
    public class SPRiskWin : AStatePlayerBaseFruit
    {
        public override string StateName => "RiskWin";

        public SPRiskWin(int playerIndex, org.ElvoMex.Core.Model.DynamicModel model) : base(
            playerIndex, model)
        {
            AddEnter(PerformEnter);
            AddOne(Change, 2);
        }

        private void PerformEnter()
        {
            PlayerStatus = EFruitPlayerStatus.Win;
            Win = Model.GetLong("DoubleWin");
            Model.EventManager.Invoke(
                Event("ShowWinMessage"),
                Win,
                0.9f);
        }

        private void Change()
        {
            Parent.Change("ReadyHilo");
        }
    }
}
