using FruitSlots._SRC.Data;
using org.ElvoMex.Core.Model;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    // None of the player's fruits came up; back to Ready when the next round takes bets.
    public class SPLoseFruit : AStatePlayerBaseFruit
    {
        public override string StateName => "Lose";

        public SPLoseFruit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddLoop(WaitBetState, 0.2f);
        }

        private void EnterThis()
        {
            PlayerStatus = EFruitPlayerStatus.Lose;
        }

        private void WaitBetState()
        {
            if (GameStatus == EFruitGameStatus.Bet)
            {
                Parent.Change("Ready");
            }
        }
    }
}
