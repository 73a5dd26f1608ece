/*
 * On entering, builds the player's bet from PlayerBets and stores it as PlayerLocalConfirmedBet.
 * When the game status turns PlayStart, it goes to Play, whose exit clears that bet again.
 */
using System.Linq;
using FruitSlots._SRC.Data;
using org.ElvoMex.Core.Model;
using ZalmeNo.Internal.Proto.Stellar;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    // The player's bets are confirmed for the round that is taking bets; it starts with PlayStart.
    public class SPBetReadyFruit : AStatePlayerBaseFruit
    {
        public override string StateName => "BetReady";

        public SPBetReadyFruit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterThis);
            Bind<EFruitGameStatus>("OnGameStatusChanged", OnGameStatusChanged);
        }

        private void EnterThis()
        {
            var bet = new PInstantFruitSlotBet { PlaceId = (uint) PlayerIndex };
            // Only fruits with a positive count become places. For example, counts of 2 and 0 give
            // one place, with the first fruit's enum value as Symbol and BetCount 2.
            bet.Places.AddRange(PlayerBets.Where(b => b.Value > 0).Select(b => new PInstantFruitSlotPlace
            {
                Symbol = (int) b.Key,
                BetCount = (uint) b.Value
            }));
            PlayerLocalConfirmedBet = bet;
        }

        private void OnGameStatusChanged(EFruitGameStatus status)
        {
            if (status == EFruitGameStatus.PlayStart)
            {
                Parent.Change("Play");
            }
        }
    }
}
