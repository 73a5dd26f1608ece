/*
 * Forwards game-state updates to the FSM. Each applied state goes out as "OnStateTick" after the
 * base handling. The bet, play and lose status hooks all raise the same argument-free
 * "OnStateChanged", and the bound states then read the status themselves.
 */
using SolreTec.Common.Internal.Middleware;
using RocketGame.UI.State;
using static org.ElvoMex.Core.Settings;

namespace RocketGame.FsmMain
{
    public class RocketStateUpdater : ARocketStateBehaviour
    {
        protected override void ApplyState(MwGameState state)
        {
            base.ApplyState(state);
            Fsm.Invoke("OnStateTick", state);
        }

        protected override void SetBetStatus()
        {
            Fsm.Invoke("OnStateChanged");
        }

        protected override void SetPlayStatus()
        {
            Fsm.Invoke("OnStateChanged");
        }

        protected override void SetLoseStatus()
        {
            Fsm.Invoke("OnStateChanged");
        }
    }
}
