/*
 * Names the states a player can be in during a Fruit round.
 */
namespace FruitSlots._SRC.Data
{
    public enum EFruitPlayerStatus
    {
        Unknown,
        Ready,
        Win,
        Lose
    }
}
