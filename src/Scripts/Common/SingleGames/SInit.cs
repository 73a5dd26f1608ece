using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;
using UniRx;

namespace SolreTec.Common.SingleGames
{
    // The first state of a game: asks for the game info until it is applied, then, as soon as the
    // game is ready, takes device input, closes the loading window and goes to "Ready". A subclass
    // sets InfoRequested back to false to ask again.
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

        // Sends the info request; an answer with the game info is applied (the info, the currency,
        // then the game's own part), anything else asks again at the next check.
        protected void RequestInfo(IObservable<MwResponse> request, Action<MwResponse> applyGamePart = null)
        {
            request
                .Select(res =>
                {
                    if (res.GameInfo == null)
                    {
                        throw new NullReferenceException("Info is NULL");
                    }

                    return res;
                })
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    Model.ApplyInfo(res.GameInfo);
                    Model.Set("Currency", res.Currency);
                    applyGamePart?.Invoke(res);
                    Model.Set("InfoApplied", true);
                    InfoApplied = true;
                }, error =>
                {
                    InfoRequested = false;
                    Log.Error(error);
                });
        }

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
                GlobalModelFields.DeviceInputAvailable = true;
                GlobalModelFields.Windows.LoadingWindow = false;
                Parent.Change("Ready");
                // The game state that came while in Init reached no player: they hear it now.
                foreach (var fsm in Model.GetList("playerfsms", new List<FSM>()).ToArray())
                {
                    fsm.Invoke("OnStateChanged");
                }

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
