/*
 * On entry it disables the bet buttons and labels the main button cancel. A press on the main
 * button is sent on as the first device button, and a deactivated player's bet is cancelled.
 */
using org.ElvoMex.Core.Model;
using RocketGame.FsmPlayer;
using SolreTec.Common.Device;
using Translation = org.ElvoMex.Core.Translation;

namespace SolreTec.RocketGameMobile
{
    // The bet is placed: the main button cancels it (not a lucky bet, which Bet keeps).
    public class SPRocketBetWeb : SPRocketBet
    {
        public SPRocketBetWeb(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterWeb);
            Bind<string>("OnBtn", OnBtn);
            Bind("PlayerDeactivated", SetBetCancel);
        }

        private void EnterWeb()
        {
            RocketWeb.DisableBetButtonsAvailable();
            RocketWeb.SetMainButtonText(Translation.Text.Get("app.game.cancel"));
            // Because the test is != true, the button is also shown when there is no pilot bet at
            // all.
            RocketWeb.SetActiveMainButton(Rocket.PilotBet?.IsLucky != true);
        }

        private void OnBtn(string btn)
        {
            if (btn == "MainButton")
            {
                OnDeviceEvent(ECustomInputCode.FirstButton, false);
            }
        }
    }
}
