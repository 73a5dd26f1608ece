using FruitSlots._SRC.Data;

namespace FruitSlots._SRC.FSM_PlayerFruit
{
    // A part of the player's view that follows the player's status.
    public interface IFruitPlayerStatusSubscriber
    {
        void SetPlayerStatus(EFruitPlayerStatus status);
    }
}
