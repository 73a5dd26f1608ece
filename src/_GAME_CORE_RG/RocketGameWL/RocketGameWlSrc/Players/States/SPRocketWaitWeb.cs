/*
 * The main button, labelled for the next round, first checks that the balance covers the current
 * bet, then sets the auto-bet flag and moves to WaitNextRound. BetUp and BetDown step the bet
 * index directly on Cash and then refresh which buttons are available.
 */
using org.ElvoMex.Core.Model;
using RocketGame.FsmPlayer;
using Translation = org.ElvoMex.Core.Translation;

namespace SolreTec.RocketGameMobile
{
    // A round flies without the player's bet: the main button asks for a bet on the next round.
    public class SPRocketWaitWeb : SPRocketWait
    {
        public SPRocketWaitWeb(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(EnterWeb);
            Bind<string>("OnBtn", OnBtn);
        }

        private void EnterWeb()
        {
            RocketWeb.SetMainButtonText(Translation.Text.Get("app.game.bet_next_round"));
            UpdateButtons();
        }

        private void OnBtn(string btn)
        {
            switch (btn)
            {
                case "MainButton":
                    // When the balance falls short, the state and the flag stay as they are;
                    // CheckAvailableBalance gets "Balance" as its message.
                    if (CheckAvailableBalance(Cash.Bet, message: "Balance"))
                    {
                        RocketWeb.IsNextRoundAutoBet = true;
                        Parent.Change("WaitNextRound");
                    }
                    break;
                case "BetUp":
                    Cash.BetIndex += 1;
                    UpdateButtons();
                    break;
                case "BetDown":
                    Cash.BetIndex -= 1;
                    UpdateButtons();
                    break;
            }
        }

        private void UpdateButtons()
        {
            RocketWeb.UpdateBetButtonsAvailable();
            RocketWeb.UpdateMainButtonAvailable();
        }
    }
}
