/*
 * Sets up the Piggy game. It builds a model with a MaxPlayerCount of 8 and a main FSM of Init,
 * Ready and BankBreak plus the service states. It also adds the Piggy updater, response handler
 * module and web converter, and stores a Piggy client requester in the model.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using SolreTec.Common;
using SolreTec.Common.GameComponents;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Piggy.Internal;
using SolreTec.Piggy.Updaters;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Piggy.FsmMain
{
    public class PiggyGameMain : GameMain
    {
        protected override PModule Module => PModule.PGamesPiggy;

        protected override void BindOnStart()
        {
            base.BindOnStart();
            // The game-wide OnStateChanged event is forwarded to the main FSM, whose Ready and
            // BankBreak states switch on it.
            AutoBind("OnStateChanged", OnStateChanged);
        }

        protected override DynamicModel CreateModel() =>
            new GameModel(new Dictionary<string, object>
            {
                {"MaxPlayerCount", 8}
            });

        protected override FSM CreateFsm()
        {
            var fsm = new FSM();
            fsm.Add(new SPiggyInit(Settings.Model));
            fsm.Add(new SPiggyReady());
            fsm.Add(new SPiggyBankBreak());
            fsm.AddServiceStates(Settings.Model, Client);
            return fsm;
        }

        protected override GameUpdater CreateGameUpdater(DynamicModel model, IGameClient client) =>
            new PiggyGameUpdater(model, client, GlobalModelFields.Internal.CurrentInternalData);

        protected override void SetSettings()
        {
            base.SetSettings();
            // Stored under PiggyGameClient, where SPiggyInit reads it back to send its info
            // request.
            Settings.Model.Set("PiggyGameClient", new PiggyGameClientRequester(Model, GlobalModelFields.Services.GameClientService.GameClient));
        }

        protected override ResponseHandler CreateResponseHandler(DynamicModel model) =>
            new ResponseHandler(model, true,
                new List<AResponseHandlerModule>
                {
                    new PiggyResponseHandlerModule(model, 10)
                });

        protected override MiddlewareConverter CreateMiddlewareConverter() =>
            new MiddlewareConverter { MwWebConverter = new MiddlewareWebConverterPiggy() };

        // The game state from the server (model "State") goes to the main FSM.
        private void OnStateChanged()
        {
            // Does nothing while Settings holds no FSM.
            Settings.Fsm?.Invoke("OnStateChanged");
        }
    }
}
