/*
 * Names the states a Fruit game round can be in.
 */
namespace FruitSlots._SRC.Data
{
    public enum EFruitGameStatus
    {
        Unknown,
        Bet,
        BetSpin,
        BetSpinResult,
        BetRoundComplete,
        PlayStart,
        PlayStop,
        Win
    }
}
