/*
 * Unity component that keeps a single game client alive across scenes. The first instance
 * registers itself, survives scene loads, and reads the old and web server address lists for the
 * current URL type; later instances skip all of this setup. Each frame it passes the delta time to
 * the current client. The client is disposed whenever the active scene changes, a new client is
 * created, or the registered instance is destroyed.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SolreTec.Common.Internal.Client
{
    public class GameClientService : MonoBehaviour
    {
        private static GameClientService _instance;
        public IGameClient GameClient { get; private set; }

        private List<ServerAddressData> _serverAddressesOld;
        private List<ServerAddressData> _serverAddressesWeb;

        private void Awake()
        {
            if (_instance != null) return;
            
            _instance = this;
            DontDestroyOnLoad(this);
            SceneManager.activeSceneChanged += OnActiveSceneChanged;
            Init();
        }

        private void Init()
        {
            // Both lists are built once for Cfg.CurrentUrlType, so a later change of URL type does
            // not reach them.
            _serverAddressesOld = Cfg.AvailableConnectionsOld[Cfg.CurrentUrlType].Select(s => new ServerAddressData
                {Data = s, Ip = s.Address}).ToList();
            _serverAddressesWeb = Cfg.AvailableConnectionsWeb[Cfg.CurrentUrlType].Select(s => new ServerAddressData
                {Data = s, Ip = s.Address}).ToList();
        }
        
        private void Update()
        {
            GameClient?.DoUpdate(Time.deltaTime);
        }

        private void OnActiveSceneChanged(Scene old, Scene newScene)
        {
            DisposeCurrentClient();
        }
        
        public IGameClient CreateGameClient(bool isWeb, DynamicModel model, ResponseHandler handler, MiddlewareConverter mwConverter)
        {
            // Only the first address of the chosen list is used, and its address and port are also
            // published to the global model as ServerConnectAddress.
            DisposeCurrentClient();
            if (isWeb)
            {
                Cfg.GlobalModel.Set("ServerConnectAddress", $"{_serverAddressesWeb[0].Data.Address}:{_serverAddressesWeb[0].Data.Port}");
                GameClient = new GameClientWeb(model, _serverAddressesWeb[0], handler, mwConverter);
            }
            else
            {
                Cfg.GlobalModel.Set("ServerConnectAddress", $"{_serverAddressesOld[0].Data.Address}:{_serverAddressesOld[0].Data.Port}");
                GameClient = new GameClientOld(model, _serverAddressesOld[0], handler, mwConverter);
            }
            return GameClient;
        }

        /// <summary>
        /// Only the registered instance unhooks the scene event and disposes its client.
        /// </summary>
        private void OnDestroy()
        {
            if (_instance == this)
            {
                _instance = null;
                SceneManager.activeSceneChanged -= OnActiveSceneChanged;
                DisposeCurrentClient();
            }
        }

        private void DisposeCurrentClient()
        {
            if (GameClient != null)
            {
                GameClient.Dispose();
                GameClient = null;
            }
        }
    }

}
