namespace FruitSlots._SRC.Data
{
    // The kinds of the reels' sectors (Reels.Initialize); the player bets on the first eight,
    // on bet sector type + 1. The names follow how often each kind is on the reels.
    public enum EFruitsType
    {
        Watermelon,
        Orange,
        Bar,
        Apple,
        Star,
        Mango,
        Seven,
        Bell,
        Lucky1,
        Lucky2
    }
}
