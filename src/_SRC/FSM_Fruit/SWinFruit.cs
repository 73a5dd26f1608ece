/*
 * Win phase of the table. It returns to Ready through a one-shot action registered with 4. On exit
 * it raises StopWinAnim, which Reels handles by resetting every sector.
 */
using org.ElvoMex.Core;
using FruitSlots._SRC.Data;

namespace FruitSlots._SRC.FSM_Fruit
{
    public class SWinFruit : ASGameBaseFruit
    {

        public override string StateName => "Win";

        public override EFruitGameStatus GameStatus => EFruitGameStatus.Win;

        public SWinFruit()
        {
            AddEnter(EnterThis);
            AddExit(ExitThis);
            AddOne(PerformChange, 4);
        }

        public void EnterThis()
        {
        }

        private void PerformChange() => Parent.Change("Ready");

        public void ExitThis() => Model.EventManager.Invoke("StopWinAnim");
    }
}
