/*
 * On entry it either places the bet carried over from the last round, or labels the main button
 * and refreshes which buttons are available. The main button reaches the base logic as the first
 * device button. BetUp and BetDown go through the ChangeBetIndex override, which refreshes the
 * buttons after every change.
 */
using org.ElvoMex.Core.Model;
using RocketGame.FsmPlayer;
using SolreTec.Common.Device;
using Translation = org.ElvoMex.Core.Translation;

namespace SolreTec.RocketGameMobile
{
    // Ready on the web panel: the main button places the bet, the bet buttons change it; a bet
    // asked for during the last round (WaitNextRound) is placed at once.
    public class SPRocketReadyWeb : SPRocketReady
    {
        public SPRocketReadyWeb(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterWeb);
            Bind<string>("OnBtn", OnBtn);
        }

        private void EnterWeb()
        {
            if (RocketWeb.IsNextRoundAutoBet)
            {
                // The flag is cleared before StartBet, so a later entry into Ready does not place
                // the bet again.
                RocketWeb.IsNextRoundAutoBet = false;
                StartBet();
                return;
            }

            RocketWeb.SetMainButtonText(Translation.Text.Get("app.game.bet"));
            UpdateButtons();
        }

        private void OnBtn(string btn)
        {
            switch (btn)
            {
                case "MainButton":
                    OnDeviceEvent(ECustomInputCode.FirstButton, false);
                    break;
                case "BetUp":
                    ChangeBetIndex(true);
                    break;
                case "BetDown":
                    ChangeBetIndex(false);
                    break;
            }
        }

        protected override void ChangeBetIndex(bool isUp)
        {
            base.ChangeBetIndex(isUp);
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            RocketWeb.UpdateBetButtonsAvailable();
            RocketWeb.UpdateMainButtonAvailable();
        }
    }
}
