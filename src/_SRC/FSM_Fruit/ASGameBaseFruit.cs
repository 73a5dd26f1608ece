/*
 * Base for the table-level fruit slot states. On each enter, a state copies its own GameStatus
 * into the shared model, and the setter tells all players only when the value really changes.
 * Subclasses share the round state and the confirmed player bets through model keys rather than
 * fields.
 */
using System.Collections.Generic;
using ZalmeNo.Internal.Proto.Stellar;
using FruitSlots._SRC.Data;
using FruitSlots.InternalFruit;
using SolreTec.Common.SingleGames;

namespace FruitSlots._SRC.FSM_Fruit
{
    public abstract class ASGameBaseFruit : AMainState
    {
        public abstract EFruitGameStatus GameStatus { get; }

        public FruitGameClientRequester Client =>
            Model.Get("FruitGameClient", (FruitGameClientRequester) null);

        public PInstantFruitSlotState State
        {
            get => Model.Get<PInstantFruitSlotState>("State");
            set => Model.Set("State", value);
        }
        public EFruitGameStatus GameStatusModel
        {
            get => Model.Get("GameStatus", EFruitGameStatus.Unknown);
            // Equal values are ignored, so going from Ready to WaitRound (both Bet) fires no
            // second OnGameStatusChanged.
            set
            {
                if (GameStatusModel == value)
                {
                    return;
                }

                Model.Set("GameStatus", value);
                InvokeAllPlayers("OnGameStatusChanged", value);
            }
        }

        protected int MaxPlayers => Model.GetInt("MaxPlayerCount", 5);

        protected ASGameBaseFruit()
        {
            AddEnter(SetStatus);
        }

        protected void SetStatus()
        {
            GameStatusModel = GameStatus;
        }

        public List<PInstantFruitSlotBet> GetPlayerBets()
        {
            List<PInstantFruitSlotBet> bets = new List<PInstantFruitSlotBet>();
            // Seats are numbered from 1 to MaxPlayers inclusive, and seats without a confirmed bet
            // are skipped, so an empty list means nobody has bet.
            for (int i = 1; i <= MaxPlayers; i++)
            {
                PInstantFruitSlotBet bet =
                    Model.Get<PInstantFruitSlotBet>($"P{i}LocalConfirmedPlayerBet");
                if (bet != null)
                {
                    bets.Add(bet);
                }
            }

            return bets;
        }
    }
}
