using org.ElvoMex.Core.Model;

namespace SolreTec.Common.SingleGames
{
    // The bet control of a web player (PiggyPlayerMainWeb); it chooses as the base does.
    public class PlayerContextBetControlWeb : PlayerContextBetControl
    {
        public PlayerContextBetControlWeb(int playerIndex, DynamicModel model, PlayerContextCash cash, PlayerContextInput input, bool reserved = false)
            : base(playerIndex, model, cash, input, reserved)
        {
        }
    }
}
