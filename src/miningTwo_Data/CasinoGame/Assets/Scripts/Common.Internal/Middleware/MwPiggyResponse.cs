/*
 * Groups the piggy parts of a reply: state, settings, a single bet, the places array, bank break
 * and big-win data.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public class MwPiggyResponse
    {
        public MwGameState GameState { get; set; }

        public MwGamePiggySettings GameSettings { get; set; }

        public MwPiggyBetPlace Bet { get; set; }

        public MwPiggyBetPlace[] Places { get; set; }

        public MwBankBreak BankBreak { get; set; }

        public MwIconPlaceData BigWin { get; set; }
    }
}
