/*
 * Lobby scene root. It gives the scene its own model, opens a game client and registers the
 * lobby's internal data globally. Each frame it runs a state machine starting in Init and a
 * balance updater. Device input events go to the state machine without the player index.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Device;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.SimpleFSM;
using org.ElvoMex.Tools;
using static org.ElvoMex.Tools.GlobalModelFields;
using SolreTec.Common;
using SolreTec.Common.Device;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Lobby.Internal;
using SolreTec.Lobby.LobbyFsm;
using UnityEngine;

namespace SolreTec.Lobby {
    public class LobbyMain : Binder {
        [SerializeField] private GameInternalData _internalData = new GameInternalData("default", "lobby");

        private GameUpdater _gameUpdater = null;
        
        public LobbyMain() {
            AddAwake(AwakeThis);
            AddStart(StartThis);
            AddUpdate(UpdateThis);
            AddDestroy(DestroyThis);
        }

        private void AwakeThis() {
            // Each lobby instance gets its own model.
            Model = new SimpleModel();
        }

        protected override void BindOnStart() {
            base.BindOnStart();
            this.AutoBind<int, ECustomInputCode, bool>("OnDeviceEvent", OnDeviceEvent);
        }

        private void StartThis() {
            Services.GameClientService.CreateGameClient(true, Model, new ResponseHandler(Model, true), new MiddlewareConverter());
            // Set before the updater is created because LobbyBalanceUpdater sends the global
            // value, not the data passed to it.
            org.ElvoMex.Tools.GlobalModelFields.Internal.CurrentInternalData = _internalData;
            // Passes false for needGoToDisconnect, unlike the constructor default of true.
            _gameUpdater = new LobbyBalanceUpdater(Model, Services.GameClientService.GameClient, _internalData, false);
            Fsm = new FSM();
            Fsm.Add(new SLobbyInit());
            Fsm.Add(new SLobbyReady());
            Fsm.Start("Init");
        }

        private void UpdateThis() {
            Fsm?.DoUpdate(Time.deltaTime);
            // Relies on Start, which runs before the first Update, having created the updater.
            _gameUpdater.DoUpdate(Time.deltaTime);
        }
        private void DestroyThis() {
            _gameUpdater?.Dispose();
        }

        private void OnDeviceEvent(int playerIndex, ECustomInputCode key, bool value) {
            Fsm.Invoke("OnDeviceEvent", key, value);
        }
    }
}
