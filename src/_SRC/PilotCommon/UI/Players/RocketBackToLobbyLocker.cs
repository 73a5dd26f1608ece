/*
 * Keeps the BackToLobbyBlock model flag in step with PilotPlayerBets. Each change to the bet list
 * re-evaluates the flag, and it is true only when at least one bet has Accept status.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;

namespace SolreTec.RocketGame.PilotCommon.UI.Players
{
    public class RocketBackToLobbyLocker : Binder
    {
        protected override void BindOnStart()
        {
            base.BindOnStart();

            AutoBind(Constants.OnChanged("PilotPlayerBets"), OnPilotBetsChanged);
        }

        private void OnPilotBetsChanged()
        {
            List<MwBet> playerBets = Model.Get("PilotPlayerBets", (List<MwBet>)null);

            // A missing or empty list clears the flag, and so does a list whose bets all have
            // other statuses.
            if (playerBets == null || playerBets.Count == 0)
            {
                Model.Set("BackToLobbyBlock", false);
                return;
            }

            if (playerBets.Any(x => x.Status == MwBetStatus.Accept))
            {
                Model.Set("BackToLobbyBlock", true);
                return;
            }

            Model.Set("BackToLobbyBlock", false);
        }
    }
}
