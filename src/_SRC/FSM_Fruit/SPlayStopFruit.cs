/*
 * Stops the reels on the winning sectors from the round state that PlayStart stored, then waits
 * for the reels to report that their animation is finished before moving to Win.
 */
using System.Linq;
using FruitSlots._SRC.Data;

namespace FruitSlots._SRC.FSM_Fruit
{
    public class SPlayStopFruit : ASGameBaseFruit
    {
        public override string StateName => "PlayStop";
        public override EFruitGameStatus GameStatus => EFruitGameStatus.PlayStop;

        public SPlayStopFruit()
        {
            AddEnter(EnterThis);
            Bind("OnFieldAnimationComplete", OnFieldAnimationComplete);
        }

        public void EnterThis()
        {
            Model.EventManager.Invoke("OnReelsStop", State.Sectors.ToArray());
        }

        private void OnFieldAnimationComplete()
        {
            Parent.Change("Win");
        }
    }
}
