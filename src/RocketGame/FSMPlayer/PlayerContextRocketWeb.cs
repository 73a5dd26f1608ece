/*
 * Sets per-player button availability flags in the model from the cash context given to the
 * constructor. The bet up and down buttons follow the position in the bet array, and the main
 * button follows whether the real balance covers the current bet. The class also stores the main
 * button text and a next-round auto-bet flag.
 */
using SolreTec.Common.SingleGames;
using org.ElvoMex.Common.Util;
using org.ElvoMex.Core.Model;

namespace RocketGame.FsmPlayer
{
    public class PlayerContextRocketWeb : PlayerContext
    {
        private PlayerContextCash _cash;

        public PlayerContextRocketWeb(int playerIndex, DynamicModel model, PlayerContextCash cash) : base(playerIndex, model)
        {
            _cash = cash;
        }

        public void UpdateBetButtonsAvailable()
        {
            // Example: with a five-entry BetArray, index 4 disables bet up and index 0 disables
            // bet down.
            Model.Set(Field("BtnBetUpEnable"), _cash.BetIndex < _cash.BetArray.Length - 1);
            Model.Set(Field("BtnBetDownEnable"), _cash.BetIndex > 0);
        }

        public void UpdateMainButtonAvailable()
        {
            // A balance exactly equal to the bet still enables the main button.
            SetActiveMainButton(_cash.BalanceReal >= _cash.Bet);
        }

        public void DisableBetButtonsAvailable()
        {
            Model.Set(Field("BtnBetUpEnable"), false);
            Model.Set(Field("BtnBetDownEnable"), false);
        }

        public void SetMainButtonText(string text)
        {
            // Stored under a global key rather than a per-player field, so all players share this
            // text.
            Model.Set("MainButtonText", text);
        }

        public void SetActiveMainButton(bool active)
        {
            Model.Set(Field("BtnMainButtonEnable"), active);
        }

        public bool IsNextRoundAutoBet
        {
            get => Model.GetBool(Field("IsNextRoundAutoBet"));
            set => Model.Set(Field("IsNextRoundAutoBet"), value);
        }
    }
}
