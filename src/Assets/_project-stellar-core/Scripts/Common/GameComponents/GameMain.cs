/*
 * Base for a game's main component: subclasses supply the model, FSM, response handler, converter,
 * game updater and module, and this class wires them into startup. Awake stores the model in
 * Settings.Model; Start runs a coroutine that waits for Startup.IsInitializedAll, then calls
 * SetSettings, creates the FSM and starts it in the "Init" state. Only after that does Update tick
 * the FSM, the device-name updater and the game updater, in that order, and Destroy disposes the
 * game updater.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;

using SolreTec.Common.Internal.Client;
using SolreTec.Common.Tools;
using SolreTec.Common.Tools.CacheDeviceNames;

using ZalmeNo.Internal.Proto.Stellar;

using static org.ElvoMex.Tools.GlobalModelFields;

using UnityEngine;

using IGameClient = SolreTec.Common.Internal.Client.IGameClient;

namespace SolreTec.Common.GameComponents 
{
    using Services = org.ElvoMex.Tools.GlobalModelFields.Services;

    public abstract class GameMain : Binder
    {
        private GameUpdater       _gameUpdater;
        private DeviceNamesUpdater _deviceNamesUpdater;

        /// <summary>
        /// Set last in WaitForFsmInit; until then UpdateThis does nothing, since Settings.Fsm and
        /// the updaters may not exist yet.
        /// </summary>
        private bool              _isInited;
        private IGameClient       _client;

        public IGameClient Client => _client;
        protected abstract PModule Module { get; }
        protected virtual GameInternalData InternalData =>
            org.ElvoMex.Tools.GlobalModelFields.Internal.CurrentInternalData;
        
        public GameMain() 
        {
            AddAwake(InitModel);
            AddStart(StartFsm);
            AddUpdate(UpdateThis);
            AddDestroy(DestroyThis);
        }

        protected abstract DynamicModel     CreateModel();
        protected abstract FSM              CreateFsm();
        protected abstract GameUpdater      CreateGameUpdater(DynamicModel model, IGameClient client);
        protected abstract ResponseHandler  CreateResponseHandler(DynamicModel model);
        protected abstract MiddlewareConverter CreateMiddlewareConverter();

        private void UpdateThis() 
        {
            if(!_isInited)
                return;

            Settings.Fsm?.DoUpdate(Time.deltaTime);
            _deviceNamesUpdater?.DoUpdate(Time.deltaTime);
            _gameUpdater?.DoUpdate(Time.deltaTime);
        }

        private void DestroyThis() 
        {
            _gameUpdater?.Dispose();
        }

        protected virtual void InitModel()
        {
            Settings.Model = CreateModel();
        }

        protected virtual void SetSettings() 
        {
            Model.Set("Token", Services.TokenService.Token);
            CursorUtils.DisableCursor();

            // The client is created before both updaters, which take
            // Services.GameClientService.GameClient.
            CreateGameClient();
            CreateDeviceNamesUpdater();

            _gameUpdater = CreateGameUpdater(Settings.Model, Services.GameClientService.GameClient);
        }
 
        private void StartFsm() 
        {
            StartCoroutine(WaitForFsmInit());
        }

        protected virtual void CreateGameClient()
        {
            var h = CreateResponseHandler(Settings.Model);
           
            // The negation is lifted over the nullable result: no InternalData gives null and then
            // true; IsOldClient true gives false, false gives true.
            _client = Services.GameClientService.CreateGameClient(!InternalData?.IsOldClient??true,
                Model, 
                h,
                CreateMiddlewareConverter());
            Settings.Model.Set("GameClient", Services.GameClientService.GameClient);
        }

        protected virtual void CreateDeviceNamesUpdater()
        {
            // Uses the shared cache Instance, also published in the model under
            // "DeviceNamesCache".
            Settings.Model.Set("DeviceNamesCache", DeviceNamesCache.Instance);
            _deviceNamesUpdater = 
                new DeviceNamesUpdater(DeviceNamesCache.Instance, Services.GameClientService.GameClient, Module, Settings.Model);
        }

        private System.Collections.IEnumerator WaitForFsmInit() 
        {
            Log.Info("***Start Fsm Game...");

            while (!Startup.IsInitializedAll) 
            {
                yield return null;
            }

            SetSettings();
            Settings.Fsm = CreateFsm();
            Settings.Fsm.Start("Init");

            _isInited = true;
            Log.Info("***Fsm Game ALL DONE!");
        }
    }   
}
