using FruitSlots._SRC.Data;
using org.ElvoMex.Core.Model;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    // Waits until the game has its info, that is until the main FSM has left its Init.
    public class SPInitFruit : AStatePlayerBaseFruit
    {
        public override string StateName => "Init";

        public SPInitFruit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(CheckGameStatus);
            AddLoop(CheckGameStatus, 0.1f);
        }

        private void CheckGameStatus()
        {
            if (GameStatus != EFruitGameStatus.Unknown)
            {
                Parent.Change("Ready");
            }
        }
    }
}
