/*
 * Persistent startup object that initializes the client in two stages. Light initialization runs
 * once per process, on the first Awake or scene load. It reads command-line flags, sets the
 * connection address and game config, creates the text service if absent and lets the platform
 * module set up. Full initialization also runs once, but not while the active scene is in the
 * light-only list. It starts the platform module, and then a coroutine waits for a non-empty token
 * before creating the game client service object. Since every scene load re-enters TryInitialize,
 * a skipped full initialization runs on the first later scene outside that list.
 */
using System.Collections;
using System.Collections.Generic;
using Google.Protobuf;
using org.ElvoMex.Tools.CustomPlatform.Helpers;
using org.ElvoMex.Tools.Internal;
using Novel.Rocket.Client.Core.Model;
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.CustomPlatform;
using org.ElvoMex.Tools.Internal.Misc;
using org.ElvoMex.Tools.SceneLoader.Helpers;
using org.ElvoMex.Tools.TextLang;
using SolreTec.Common;
using SolreTec.Common.CustomPlatform;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Client.InternalWorker;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SolreTec
{
    public class Startup : MonoBehaviour
    {
        /// <summary>
        /// These static flags survive scene changes; TryInitialize reads them to keep each stage
        /// from running twice.
        /// </summary>
        public static bool IsLightInitialized;
        
        public static bool IsInitializedAll;

        private static Startup _instance;
        
        [SerializeField] private List<string> _scenesWithOnlyLightInit = new List<string>
        {
            SceneNames.ScreenSelector,
        };
        
        [SerializeField] private UrlType _clientUrlType = UrlType.Production;
        
        [SerializeField] private bool _enableExtendLogs;
        
        [SerializeField] private bool _enableTestMode = true;
        
        [SerializeField] private string _debugToken;
        
        [SerializeField] private string _debugBilling;
        
        [SerializeField] private bool _setDebugInternalData;
        
        [SerializeField] private GameInternalData _internalDataDebug;
        
        [SerializeField] private bool _enableLocalServer;
        
        [SerializeField] private EBalanceMode _debugBalanceMode;

        private enum EBalanceMode
        {
            None,
            Single,
            Multi,
        }

        /// <summary>
        /// One of the three listed module types, picked per platform. All setup calls go through
        /// its Obj.
        /// </summary>
        [SerializeField] PlatformEntity<StartupDesktopModule, StartupWebModule, StartupHpModule, IStartupModule> _startupModule;
    	
        /// <summary>
        /// Set while the token coroutine runs, so scene loads in that window don't start a second
        /// full initialization.
        /// </summary>
        private bool _isInitializeAllStarted;

        private void Awake()
        {
            // Only the first instance survives. Later copies are destroyed before they subscribe
            // to scene loads.
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }
            _instance = this;
            DontDestroyOnLoad(gameObject);

            SceneManager.sceneLoaded += OnSceneLoaded;
            TryInitialize();
        }

        private void OnDestroy()
        {
            if (_instance == this)
            {
                // Only the live instance subscribed, so only it unsubscribes and clears the static
                // reference.
                SceneManager.sceneLoaded -= OnSceneLoaded;
                _instance = null;
            }
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            TryInitialize();
        }

        private void TryInitialize()
        {
            if (!IsLightInitialized)
            {
                InitLight();
            }

            if (IsInitializedAll || _isInitializeAllStarted)
            {
                return;
            }

            // Light-only scenes return here without setting the started flag, which leaves full
            // initialization for a later scene.
            if (IsOnlyLightInitScene())
            {
                Log.Info($"*Startup InitAll skipped for scene: {SceneManager.GetActiveScene().name}");
                return;
            }

            _isInitializeAllStarted = true;
            InitAll();
        }

        private bool IsOnlyLightInitScene()
        {
            var activeSceneName = SceneManager.GetActiveScene().name;
            return _scenesWithOnlyLightInit != null && _scenesWithOnlyLightInit.Contains(activeSceneName);
        }

        private void InitLight()
        {
            Log.Info("*Startup Init light...");

            // Arguments are repacked before any flag is read, including the test flag and base_url
            // below.
            CommandLineArgs.RepackCommandArgs();
            CheckAndEnableTestMode();

            IsLightInitialized = true;
            Cfg.CurrentUrlType = _clientUrlType;
            var baseUrl = CommandLineArgs.GetFlagString("base_url");
            Log.Debug("flag baseUrl=" + baseUrl);
            // The first web connection for the selected URL type gets the base_url flag, or a
            // local default address when the flag is absent or empty.
            Cfg.AvailableConnectionsWeb[Cfg.CurrentUrlType][0].Address = string.IsNullOrEmpty(baseUrl) ? "http://localhost:8076/" : baseUrl;

            SetGameClientConfig();
            SetDebugInternalSettings();

            // Created only if absent, so a text service that is already set up is kept.
            if (GlobalModelFields.Services.InitTextService == null)
            {
                GlobalModelFields.Services.InitTextService = _startupModule.Obj.CreateInitTextService();
                GlobalModelFields.Services.InitTextService.Init();
            }

    		_startupModule.Obj.InitLight();

            GlobalModelFields.ClientCfg.GamePrefabsHolder = _startupModule.Obj.GetGamePrefabsHolder();
            
            Log.Info("*Startup Init light complete...");
        }

        private void InitAll()
        {
            Log.Info("***Startup ALL start...");
            _startupModule.Obj.InitAll();
            _startupModule.Obj.InitGameSettings();
            // IsInitializedAll stays false until this coroutine has received the token and created
            // the client.
            StartCoroutine(InitAllAsync());
        }

        private void InitAllSync()
        {
    	    GlobalModelFields.Services.TokenService = _startupModule.Obj.GetTokenService(_debugToken);
    	    InitGameClient();
    	    
    	    IsInitializedAll = true;
    	    _isInitializeAllStarted = false;
    	    
    	    Log.Info("***Startup ALL DONE!");
        }
        
        private IEnumerator InitAllAsync()
        {
    	    yield return InitTokenService();
    	    
    	    InitGameClient();
    	    
    	    IsInitializedAll = true;
    	    _isInitializeAllStarted = false;
    	    
    	    Log.Info("***Startup async ALL DONE!");
        }

        private IEnumerator InitTokenService()
        {
            Log.Info("*Startup token service...");
            GlobalModelFields.Services.TokenService = _startupModule.Obj.GetTokenService(_debugToken);

            // Polls once per frame, with no time limit, until the token exists and is not empty.
            while (GlobalModelFields.Services.TokenService.Token == null || GlobalModelFields.Services.TokenService.Token.IsEmpty)
            {
    	        yield return null;
            }
    		
            Log.Info("*Startup token service DONE!");
        }
    	
        private void InitGameClient()
        {
            Log.Info("*Startup game client...");
            
            var obj = new GameObject("--GameClientService");
            // The flag is set before AddComponent because Unity runs the new component's Awake
            // during that call, so Awake already sees it.
            GlobalModelFields.LocalServerEnable = _enableLocalServer;
            GlobalModelFields.Services.GameClientService = obj.AddComponent<GameClientService>();
            
            Log.Info("*Startup game client DONE!");
        }
        
    	private void SetGameClientConfig()
    	{
            // Lobby is the starting game type; GetClientId later resolves it to the open game.
            GlobalModelFields.ClientCfg.ClientGameConfig = new ClientGameConfig
            {
    			GameType = EGameType.Lobby,
                LauncherName = "rocket",
                LastLogPostfix = "rocket",
                UpdateUrl = "https://update.launcher.example",
                UpdateUrlStage = "https://update.stage.launcher.example"
            };
        }
        
        private void SetDebugInternalSettings()
        {
            // The inspector data replaces the internal data only when the toggle is on.
            if (_setDebugInternalData)
                GlobalModelFields.Internal.CurrentInternalData = _internalDataDebug;
        }
        
        private void CheckAndEnableTestMode()
        {
            if (CommandLineArgs.GetFlagBool("test"))
            {
                Cfg.TestMode = true;
            }
        }
    }
}
