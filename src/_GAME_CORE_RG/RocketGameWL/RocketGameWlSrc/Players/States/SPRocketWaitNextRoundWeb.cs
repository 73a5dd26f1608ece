using org.ElvoMex.Core.Model;
using RocketGame.FsmPlayer;
using Translation = org.ElvoMex.Core.Translation;

namespace SolreTec.RocketGameMobile
{
    // A bet is asked for the next round: Ready places it when the bet phase comes; the main
    // button (or the panel's removal) drops it.
    public class SPRocketWaitNextRoundWeb : SPRocketWait
    {
        public override string StateName => "WaitNextRound";

        public SPRocketWaitNextRoundWeb(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterWeb);
            Bind<string>("OnBtn", OnBtn);
            Bind("PlayerDeactivated", DropNextRoundBet);
        }

        private void EnterWeb()
        {
            RocketWeb.DisableBetButtonsAvailable();
            RocketWeb.SetMainButtonText(Translation.Text.Get("app.game.cancel"));
            RocketWeb.SetActiveMainButton(true);
        }

        private void OnBtn(string btn)
        {
            if (btn == "MainButton")
            {
                DropNextRoundBet();
            }
        }

        private void DropNextRoundBet()
        {
            RocketWeb.IsNextRoundAutoBet = false;
            Parent.Change("Wait");
        }
    }
}
