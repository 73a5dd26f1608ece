using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Piggy.FsmMain
{
    // The piggy is broken (state Win): it blows up while the players take their shares, until the
    // next piggy.
    public class SPiggyBankBreak : AMainState
    {
        public override string StateName => "BankBreak";

        public SPiggyBankBreak()
        {
            AddEnter(Enter);
            Bind("OnStateChanged", OnStateChanged);
        }

        private void Enter()
        {
            Model.EventManager.Invoke("OnShowPiggyBreak");
            OnStateChanged();
        }

        private void OnStateChanged()
        {
            if (Model.Get<MwGameState>("State")?.Status == PEventGameState.Play)
            {
                Parent.Change("Ready");
            }
        }
    }
}
