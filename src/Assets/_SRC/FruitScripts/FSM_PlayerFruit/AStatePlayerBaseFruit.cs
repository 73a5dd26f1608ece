/*
 * The base for Fruit player states: it holds the sector numbers every state shares and typed
 * accessors into the shared DynamicModel. Per-player values go through Field(...), while
 * FruitGameClient, GameStatus, BetCost and State are read under plain names. Because all of these
 * live in the model, each state sees what another wrote. For example, BetReady stores
 * PlayerLocalConfirmedBet and Play clears it on exit.
 */
using System.Collections.Generic;
using System.Linq;
using FruitSlots._SRC.Data;
using FruitSlots.InternalFruit;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using ZalmeNo.Internal.Proto.Stellar;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    // A state of a Fruit player. The player's panel has the eight fruit sectors (1-8, a fruit is
    // sector - 1), the buttons DELETE and PLAY, and in the risk game its own five buttons.
    public abstract class AStatePlayerBaseFruit : AStatePlayerBase
    {
        /// <summary>
        /// The button sectors follow the eight bet sectors: 9 and 10 are DELETE and PLAY, and 11 to
        /// 15 are the risk game's buttons.
        /// </summary>
        public const int DELETE_SECTOR = 9;
        public const int PLAY_SECTOR = 10;
        public const int HALVE_RISK_SECTOR = 11;
        public const int DOUBLE_RISK_SECTOR = 12;
        public const int RISK_SMALL_SECTOR = 13;
        public const int RISK_BIG_SECTOR = 14;
        public const int TAKE_RISK_SECTOR = 15;

        public static readonly int[] BetSectors = { 1, 2, 3, 4, 5, 6, 7, 8 };
        public static readonly int[] GameButtonsSectors = { DELETE_SECTOR, PLAY_SECTOR };
        /// <summary>
        /// Holds 1 to 8 and then 9 and 10, ten entries in all. ASPBaseFruitInput uses this as the
        /// default when no selectable sectors are set.
        /// </summary>
        public static readonly int[] AllGameSectors = BetSectors.Concat(GameButtonsSectors).ToArray();
        public static readonly int[] RiskSectors =
        {
            HALVE_RISK_SECTOR, DOUBLE_RISK_SECTOR, RISK_SMALL_SECTOR, RISK_BIG_SECTOR, TAKE_RISK_SECTOR
        };

        protected AStatePlayerBaseFruit(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
        }

        protected FruitGameClientRequester FruitClient =>
            Model.Get("FruitGameClient", (FruitGameClientRequester) null);

        protected EFruitGameStatus GameStatus => Model.Get("GameStatus", EFruitGameStatus.Unknown);

        /// <summary>
        /// Falls back to 1 when the model has no BetCost.
        /// </summary>
        protected int BetCost => Model.GetInt("BetCost", 1);

        // The player's bet in the round the reels have shown.
        protected PInstantFruitSlotBet PlayerStateBet =>
            Model.Get<PInstantFruitSlotState>("State")?.Bets.FirstOrDefault(bet => bet.PlaceId == PlayerIndex);

        protected EFruitPlayerStatus PlayerStatus
        {
            // Reads Unknown until a state sets it; SPLoseFruit sets Lose, for instance.
            get => Model.Get(Field("PlayerStatus"), EFruitPlayerStatus.Unknown);
            set => Model.Set(Field("PlayerStatus"), value);
        }

        protected long Win
        {
            get => Model.GetLong(Field("Win"));
            set => Model.Set(Field("Win"), value);
        }

        /// <summary>
        /// Maps each fruit to its bet count. SPBetReadyFruit turns the positive entries into the
        /// confirmed bet.
        /// </summary>
        protected Dictionary<EFruitsType, int> PlayerBets
        {
            get => Model.Get<Dictionary<EFruitsType, int>>(Field("PlayerBets"));
            set => Model.Set(Field("PlayerBets"), value);
        }

        // The bet that the main FSM sends with the next round.
        protected PInstantFruitSlotBet PlayerLocalConfirmedBet
        {
            get => Model.Get<PInstantFruitSlotBet>(Field("LocalConfirmedPlayerBet"));
            set => Model.Set(Field("LocalConfirmedPlayerBet"), value);
        }

        protected List<int> ActiveSectors
        {
            // Reads as an empty list rather than null when the field is unset.
            get => Model.Get(Field("ActiveSectors"), new List<int>());
            set => Model.Set(Field("ActiveSectors"), value);
        }
    }
}
