namespace FruitSlots._SRC.FSM_PlayerFruit
{
    public abstract class AStateFruitBaseSubscriber
    {
        // The player's balance offsets (BalanceOffsetStorage types): the bet not yet sent, the risk game's stake.
        public const int BET_OFFSET = 1;
        public const int RISK_OFFSET = 2;
    }
}
