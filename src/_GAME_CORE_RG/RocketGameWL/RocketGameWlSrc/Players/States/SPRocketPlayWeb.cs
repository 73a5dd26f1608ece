/*
 * On entry it disables the bet buttons and shows the main button labelled take. A press on that
 * button reaches the base play logic as the first device button.
 */
using org.ElvoMex.Core.Model;
using RocketGame.FsmPlayer;
using SolreTec.Common.Device;
using Translation = org.ElvoMex.Core.Translation;

namespace SolreTec.RocketGameMobile
{
    // The round flies with the player's bet: the main button takes the win.
    public class SPRocketPlayWeb : SPRocketPlay
    {
        public SPRocketPlayWeb(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterWeb);
            Bind<string>("OnBtn", OnBtn);
        }

        private void EnterWeb()
        {
            RocketWeb.DisableBetButtonsAvailable();
            RocketWeb.SetMainButtonText(Translation.Text.Get("app.game.take"));
            RocketWeb.SetActiveMainButton(true);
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
