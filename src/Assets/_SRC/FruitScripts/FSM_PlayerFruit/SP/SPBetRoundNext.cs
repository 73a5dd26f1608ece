/*
 * Shows the wait plate while in this state and hides it on exit, whichever state comes next. When
 * the game status becomes Bet, it goes to BetReady so the waiting bets are confirmed for that
 * round.
 */
using FruitSlots._SRC.Data;
using org.ElvoMex.Core.Model;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    // PLAY while a round is on: the bets wait for the next round to take bets.
    public class SPBetRoundNext : AStatePlayerBaseFruit
    {
        public override string StateName => "BetRoundNext";

        public SPBetRoundNext(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            AddExit(ExitThis);
            Bind<EFruitGameStatus>("OnGameStatusChanged", OnGameStatusChanged);
        }

        private void EnterThis()
        {
            Model.Set(Field("ShowWaitPlate"), true);
        }

        private void ExitThis()
        {
            Model.Set(Field("ShowWaitPlate"), false);
        }

        private void OnGameStatusChanged(EFruitGameStatus status)
        {
            if (status == EFruitGameStatus.Bet)
            {
                Parent.Change("BetReady");
            }
        }
    }
}
