namespace RocketGame.UI.Players
{
    // The Rocket player panel (RocketPlayerMain's _rocketPlayer): the base follows the player's
    // status and hands it to the panel's state subscribers.
    public class RocketPlayer : ARocketPlayer
    {
    }
}
