using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;

namespace SolreTec.Common.SingleGames
{
    // The first state of a game: asks for the game info until it is applied, then goes to "Ready"
    // as soon as the game is ready. A subclass sets InfoRequested back to false to ask again.
    public abstract class SInit : FSMState
    {
        private readonly DynamicModel _model;

        protected SInit(DynamicModel model)
        {
            _model = model;
            AddEnter(EnterThis);
            AddLoop(CheckThis, 0.5f);
        }

        public override string StateName => "Init";

        protected override DynamicModel Model => _model;

        protected bool InfoRequested { get; set; }

        protected bool InfoApplied { get; set; }

        public abstract void RequestGameInfo();

        public abstract bool CheckGameReady();

        private void EnterThis()
        {
            InfoRequested = false;
            InfoApplied = false;
            CheckThis();
        }

        private void CheckThis()
        {
            if (InfoApplied && CheckGameReady())
            {
                Parent.Change("Ready");
                return;
            }

            if (!InfoRequested && !InfoApplied)
            {
                InfoRequested = true;
                RequestGameInfo();
            }
        }
    }
}
