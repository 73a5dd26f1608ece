/*
 * Runs the launcher scene: once global startup reports everything initialized, it creates the game
 * client, then repeatedly asks the middleware for pin data and either shows the returned pin or
 * hands off to the lobby-or-game loader. The constructor registers all work with the base scene
 * class. Init sets up the client, and OnGetPinData polls until it has one. A shared success
 * timestamp is refreshed by responses and by non-network errors. CheckTimeout compares it against
 * a 30-second limit and switches the UI to a connection-lost state.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using TMPro;
using UniRx;
using UnityEngine;

namespace SolreTec.Common.SystemSrc.CommonScenes
{
    public class LauncherMain : ACommonSceneMain
    {
        [SerializeField] private TMP_Text _tError;
        [SerializeField] private GameObject _systemMessage;
        
        [SerializeField] private GameObject _pinBorder;
        
        [SerializeField] private GameInternalData _internalData = new GameInternalData("default", "lobby");
        private DateTime _connectionSuccessLast;

        private CPath _pathUpdatePing = null;
        private IGameClient _client;

        private bool _isInitialized = false;
        
        public LauncherMain()
        {
            AddAwake(AwakeThis);
            AddDestroy(DestroyThis);
            AddUpdate(UpdateThis);
            AddLoop(CheckInit, 0.1f);
            AddLoop(OnGetPinData, 2,  0.2f);
            AddLoop(CheckTimeout, 1);
        }

        private void AwakeThis()
        {
            ShowPin(false);
            GlobalModelFields.Windows.MetaInfoVisible = true;
            SetMessage(Text.Get("app.common.loading"), false);
            // Starts the timeout clock here; left at its default DateTime the elapsed time would
            // be huge and the first CheckTimeout would report a lost connection immediately.
            _connectionSuccessLast = DateTime.UtcNow;
        }
        
        private void Init()
        {
            // The flag is set before the client is created, so CheckInit never calls Init a second
            // time, even if creation throws.
            _isInitialized = true;
            ShowPin(false);
            GlobalModelFields.Services.GameClientService.CreateGameClient(true, Settings.Model,new ResponseHandler(Settings.Model),new MiddlewareConverter());
            _client = GlobalModelFields.Services.GameClientService.GameClient;
            
            
            // Fires UpdatePings after 15 time units, and each run appends another 20, giving runs
            // at 15, 35, 55 and so on while DoUpdate keeps being fed.
            _pathUpdatePing = CPath.Create().Wait(15).Action(UpdatePings);
        }

        protected void UpdateThis()
        {
            // Stays null until Init runs, so nothing advances before that.
            _pathUpdatePing?.DoUpdate(Time.deltaTime);
        }

        private void DestroyThis()
        {
            GlobalModelFields.Windows.MetaInfoVisible = false;
        }

        private void CheckInit()
        {
            if (_isInitialized)
            {
                return;
            }
            
            if (Startup.IsInitializedAll)
            {
                Init();
            }
        }
        
        private void OnGetPinData()
        {
            // No request is made until the client exists and is connected, but the timeout clock
            // keeps running meanwhile.
            if (_client == null || !_client.IsConnected)
            {
                return;
            }

            var r = _client.Request(new MwRequest()
            {
                InternalData = _internalData
            });

            r.ObserveOnMainThread()
                .Select(res =>
                {
                    // A non-Ok status with code 401 or 410 passes through as an ordinary response;
                    // any other code throws, which sends control to the error callback below.
                    if (res.Status != MwResponseGameStatus.Ok)
                    {
                        switch (res.ResponseCode)
                        {
                            case 401:
                            case 410:
                                break;
                            default:
                                throw new GameTcpException<MwResponseGameStatus>(res.Status, res.StatusDescription, res.ResponseCode);
                        }
                    }

                    return res;
                })
                .Subscribe(res =>
                {
                    SetSuccessConnectionTime();
                    try
                    {
                        // Evaluated on every poll, so the view can switch between pin and loading
                        // as the server's answer changes.
                        if (!string.IsNullOrEmpty(res.Pin))
                        {
                            GlobalModelFields.Windows.LoadingWindow = false;
                            ShowPin(true);
                            Model.Set("PinCode", res.Pin);
                        }
                        else
                        {
                            ShowPin(false);
                            SetMessage(Text.Get("app.common.loading"), false);
                            GlobalModelFields.Services.GamesService.LoadLobbyOrGame();
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Error(e);
                    }
                },
                err =>
                {
                    Log.Error($"{err} {err.GetType()}");
                    // Timeouts and WWW errors leave the timestamp untouched, so after 30 seconds
                    // CheckTimeout also hides the pin. Other errors refresh the timestamp and hide
                    // the pin right away.
                    if (err is TimeoutException || err is WWWErrorException)
                    {
                        Log.Warn("Timeout or Cannot resolve destination host");
                    }
                    else
                    {
                        SetSuccessConnectionTime();
                        ShowPin(false);
                    }

                    GlobalModelFields.Windows.LoadingWindow = false;
                    SetMessage(Text.Get("app.error.connection_lost"), true);
                    
                });
        }

        private void CheckTimeout()
        {
            if (DateTime.UtcNow.Subtract(_connectionSuccessLast).TotalSeconds > 30)
            {
                GlobalModelFields.Windows.LoadingWindow = false;
                SetMessage(Text.Get("app.error.connection_lost"), true);
                ShowPin(false);
            }
        }

        private void SetSuccessConnectionTime()
        {
            _connectionSuccessLast = DateTime.UtcNow;
            // With the timestamp just reset, this check finds near-zero elapsed time and changes
            // nothing.
            CheckTimeout();
        }

        private void ShowPin(bool show)
        {
            // The pin border and the error/message text are always shown exclusively of each
            // other.
            _pinBorder.SetActive(show);
            _tError.gameObject.SetActive(!show);
        }

        private void SetMessage(string text, bool isError)
        {
            _tError.text = text;
            // The text is always replaced, but the system-message object is only visible for
            // errors.
            _systemMessage.SetActive(isError);
        }

        private void UpdatePings()
        {
            if (_pathUpdatePing == null)
            {
                return;
            }
            _pathUpdatePing.Wait(20).Action(UpdatePings);
        }
    }
}
