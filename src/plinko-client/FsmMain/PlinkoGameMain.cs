/*
 * Configures the plinko game on the GameMain base by overriding its factory methods. It names the
 * module and builds a model with MaxPlayerCount 8. It builds an FSM that gets SPlinkoInit,
 * SPlinkoReady and then the shared service states, in that order. It also builds the game updater,
 * a response handler with a plinko module and a plinko web module, and a converter whose web part
 * is the plinko one. SetSettings runs the base settings first and then adds the plinko requester.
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
using SolreTec.Plinko._SRC.Internal;
using SolreTec.Plinko.Internal;
using SolreTec.Plinko.Updaters;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Plinko.FsmMain
{
    public class PlinkoGameMain : GameMain
    {
        protected override PModule Module => PModule.PGamesPlinko;

        protected override DynamicModel CreateModel() =>
            new GameModel(new Dictionary<string, object>
            {
                {"MaxPlayerCount", 8}
            });

        protected override FSM CreateFsm()
        {
            var fsm = new FSM();
            fsm.Add(new SPlinkoInit(Settings.Model));
            fsm.Add(new SPlinkoReady());
            fsm.AddServiceStates(Settings.Model, Client);
            return fsm;
        }

        /// <summary>
        /// The updater gets the internal data current at the moment this is called.
        /// </summary>
        protected override GameUpdater CreateGameUpdater(DynamicModel model, IGameClient client) =>
            new PlinkoGameUpdater(model, client, GlobalModelFields.Internal.CurrentInternalData);

        protected override void SetSettings()
        {
            base.SetSettings();
            // SPlinkoInit reads the requester back by this exact key, so renaming it on one side
            // only leaves that state with no client.
            Settings.Model.Set("PlinkoGameClient", new PlinkoGameClientRequester(Model, GlobalModelFields.Services.GameClientService.GameClient));
        }

        protected override ResponseHandler CreateResponseHandler(DynamicModel model) =>
            new ResponseHandler(model, true,
                new List<AResponseHandlerModule>
                {
                    new PlinkoResponseHandlerModule(model, 10),
                    new PlinkoWebResponseHandlerModule(model, 11)
                });

        protected override MiddlewareConverter CreateMiddlewareConverter() =>
            new MiddlewareConverter { MwWebConverter = new MiddlewareWebConverterPlinko() };
    }
}
