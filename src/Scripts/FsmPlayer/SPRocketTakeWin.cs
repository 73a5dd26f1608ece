/*
 * Take state. It marks the player as a winner, releases the balance block, adds the win to any
 * auto play session and raises OnManDropPlayer for the win. If the round is already back in Bet,
 * it goes straight to Ready.
 */
using JetBrains.Annotations;
using org.ElvoMex.Core.Model;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using ZalmeNo.Internal.Proto;
using ZalmeNo.Internal.Proto.Stellar;

namespace RocketGame.FsmPlayer
{
    public class SPRocketTakeWin : ASPRocketBase
    {
        public override string StateName => "Take";

        public SPRocketTakeWin(int playerIndex, DynamicModel model) : base(playerIndex, model)
        {
            AddEnter(Enter);
        }

        public void Enter()
        {
            Rocket.Status = EPilotPlayerStateType.Win;
            if (!SolreTec.CommonUtils.BalanceOffsetMode)
            {
                Cash.BalanceUpdateBlock = false;
            }
            AutoPlayData?.AddWin(Rocket.PilotBet.Win);

            // The arguments are the win, the localized player label, an empty string, the bet's
            // place, and the place again (or 1 in single player mode).
            Model.EventManager.Invoke("OnManDropPlayer", Rocket.PilotBet.Win, Text.Get("app.game.player_num", PlayerIndex), "",
                Rocket.PilotBet.Place, GlobalModelFields.Web.SinglePlayerMode ? 1 : Rocket.PilotBet.Place);

            if (Rocket.State.Status == PEventGameState.Bet)
            {
                SetBetState();
            }
        }

        protected override void SetBetState()
        {
            Parent.Change("Ready");
        }
    }
}
