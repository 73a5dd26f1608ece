using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Piggy.FsmMain
{
    // A whole piggy stands: the players hit it. A new piggy resets the bank and the hammers.
    public class SPiggyReady : AMainState
    {
        public override string StateName => "Ready";

        public SPiggyReady()
        {
            AddEnter(Enter);
            Bind("OnStateChanged", OnStateChanged);
        }

        private void Enter()
        {
            Model.EventManager.Invoke("OnResetPiggyState");
            Model.EventManager.Invoke("OnResetHammersState");
            OnStateChanged();
        }

        private void OnStateChanged()
        {
            if (Model.Get<MwGameState>("State")?.Status == PEventGameState.Win)
            {
                Parent.Change("BankBreak");
            }
        }
    }
}
