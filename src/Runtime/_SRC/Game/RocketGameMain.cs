/*
 * Wires up the rocket game. It builds the shared model with default entries and registers the
 * game's state machine states against that model. It also plugs in the rocket-specific updater,
 * response handler and middleware converter. SetSettings stores the client requester under
 * "RocketGameClient", which SRocketInit reads back by that key.
 */
using System.Collections.Generic;
using SolreTec;
using SolreTec.Common;
using SolreTec.Common.GameComponents;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.RocketGame.RocketInternal;
using ZalmeNo.Internal.Proto.Stellar;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;

namespace RocketGame.FsmMain
{
    public class RocketGameMain : GameMain
    {
        protected override PModule Module => PModule.PGamesPilot;
        
        /// <summary>
        /// "State" starts as an empty MwGameState whose Status SRocketInit.CheckGameReady inspects.
        /// "LobbyButtonBlockOpts" starts as an empty map.
        /// </summary>
        protected override DynamicModel CreateModel() =>
            new GameModel(new Dictionary<string, object>
            {
                {"State", new MwGameState()},
                {"MaxPlayerCount", 8},
                {"LobbyButtonBlockOpts", new Dictionary<int, bool>()}
            });

        protected override FSM CreateFsm()
        {
            FSM fsm = new();
            // Every state gets the same Settings.Model, so they read and write one set of entries.
            fsm.Add(new SRocketInit(Settings.Model));
            fsm.Add(new SRocketReady(Settings.Model));
            fsm.Add(new SRocketPlay(Settings.Model));
            fsm.Add(new SRocketPlayTurbo(Settings.Model));
            fsm.Add(new SRocketLose(Settings.Model));
            // Service states are added after the game states and share the same model and game
            // client.
            fsm.AddServiceStates(Settings.Model, Client);
            return fsm;
        }

        protected override GameUpdater CreateGameUpdater(DynamicModel model, IGameClient client)
        {
            return new RocketGameUpdater(model, client, GlobalModelFields.Internal.CurrentInternalData, true);
        }

        protected override void SetSettings()
        {
            base.SetSettings();
            // The key must match the one SRocketInit.Client reads. The requester is built from
            // Model and the game client service's client.
            Settings.Model.Set("RocketGameClient", new RocketGameClientRequester(Model, GlobalModelFields.Services.GameClientService.GameClient));
        }

        protected override ResponseHandler CreateResponseHandler(DynamicModel model) =>
            new(model, true,
                new List<AResponseHandlerModule>
                {
                    new SolreTec.RocketGame._SRC.RocketInternal.RocketResponseHandlerModule(model, 10)
                });

        protected override MiddlewareConverter CreateMiddlewareConverter() => new MiddlewareConverterRocket();
    }
}
