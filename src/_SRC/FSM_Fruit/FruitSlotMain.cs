/*
 * Sets up the fruit slot game: it builds the model, the table state machine, and the client,
 * response and update helpers, and forwards incoming game events to every stored player state
 * machine. It also keeps a short list of recently activated state ids in the model. It signals the
 * table machine when that list changes, which SReadyFruit uses to recheck its idle flag.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using ZalmeNo.Internal.Proto.Stellar;
using FruitSlots.InternalFruit;
using SolreTec;
using SolreTec.Common;
using SolreTec.Common.GameComponents;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SharedClasses;
using SolreTec.Common.SingleGames;
using SolreTec.Common.Tools;
using SolreTec.DefaultGame.Login;
using UnityEngine;

namespace FruitSlots._SRC.FSM_Fruit
{
    public class FruitSlotMain : GameMain
    {
        /// <summary>
        /// This is the same list object stored under StateActivatedList in SetSettings, and
        /// OnStateActivated edits it in place.
        /// </summary>
        private List<ulong> _activatedStates = new List<ulong>();

        protected override PModule Module => PModule.PGamesFruitSlot;

        protected override void BindOnStart()
        {
            base.BindOnStart();
            AutoBind<MwGameEvent>("OnGameEvent", SendFruitSlotEvent);
            AutoBind<ulong>("OnStateActivated", OnStateActivated);
        }

        protected override DynamicModel CreateModel() => new GameModel(new Dictionary<string, object>()
        {
            {
                "MaxPlayerCount", 5
            },
        });

        protected override void SetSettings()
        {
            base.SetSettings();
            Model.Set("StateActivatedList", _activatedStates);
            // States read this requester back under the FruitGameClient key to send their game
            // requests.
            Settings.Model.Set("FruitGameClient", new FruitGameClientRequester(Model, GlobalModelFields.Services.GameClientService.GameClient));
        }

        protected override FSM CreateFsm()
        {
            var fsm = new FSM();
            fsm.Add(new SInitFruit(Settings.Model));
            fsm.Add(new SReadyFruit());
            fsm.Add(new SWaitRoundFruit());
            fsm.Add(new SPlayStartFruit());
            fsm.Add(new SPlayStopFruit());
            fsm.Add(new SWinFruit());
            // The six game states move between each other with Parent.Change, using the StateName
            // strings defined in their classes.
            CommonUtils.AddServiceStates(fsm, Settings.Model, Client);
            return fsm;
        }
        
        protected override GameUpdater CreateGameUpdater(DynamicModel model, IGameClient client) =>
            new FruitGameUpdater(Settings.Model, client, null); 

        protected override ResponseHandler CreateResponseHandler(DynamicModel model) =>
            new ResponseHandler(
                model, true,
                new List<AResponseHandlerModule>
                {
                    new FruitResponseHandlerModule(model, 10)
                });

        protected override MiddlewareConverter CreateMiddlewareConverter() =>
            new MiddlewareConverter();

        protected override void CreateDeviceNamesUpdater()
        {
        }

        private void SendFruitSlotEvent(MwGameEvent slotEvent)
        {
            // When no playerfsms list is stored, an empty one is used, so the event goes nowhere
            // instead of throwing.
            Model.Get<List<FSM>>("playerfsms", new List<FSM>())
                .ForEach(fsm => fsm.Invoke("OnGameEvent", slotEvent));
        }
        
        private void OnStateActivated(ulong stateId)
        {
            // Duplicate ids are ignored. With four ids stored, a new one first drops the oldest at
            // index 0, so at most four ids are kept.
            if (!_activatedStates.Contains(stateId))
            {
                if (_activatedStates.Count > 3)
                {
                    _activatedStates.RemoveAt(0);
                }
                
                _activatedStates.Add(stateId);
                // The list was changed in place, so its key is refreshed instead of being set to a
                // new value.
                Model.Refresh("StateActivatedList");
                Settings.Fsm.Invoke("OnStateActivatedListChanged");
            }
        }
    }
}
