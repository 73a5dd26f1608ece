/*
 * Runs the startup screen settings scene. Awake resets the model and reads command-line arguments,
 * which can send the app to the wrong-launcher scene, auto-apply a saved settings file, or skip
 * straight to the next scene. Unless a saved file is being auto-applied, Start binds the click and
 * confirm events and runs a three-state FSM, updated every frame, for the interactive screen.
 * Confirmed or auto-applied settings are saved to a file and to PlayerPrefs, applied, and the
 * LastFps metric is cleared before leaving. Quality can step one level from the last recorded
 * average FPS.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using log4net.Unity;
using log4net.Unity.Config;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using static org.ElvoMex.Core.Settings;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.LogSettings;
using SolreTec.Common.Tools;
using UnityEngine;

namespace SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings
{
    public class MainFsmScreenSettings : Binder
    {
        [SerializeField]
        private bool _autoSelectQuality;

        /// <summary>
        /// Set by AutoOkFromFile during Awake so Start does not build the settings FSM for a scene
        /// that is about to be left.
        /// </summary>
        private bool _blockStart;
        private ScreenSelectorSettings _screenSelectorSettings;
        
        public MainFsmScreenSettings()
        {
            AddAwake(AwakeThis);
            AddStart(StartThis);
            AddUpdate(UpdateThis);
            AddDestroy(DestroyThis);
        }

        private void AwakeThis()
        {
            GlobalModelFields.Windows.LoadingWindow = true;
            CursorUtils.EnableCursor();
            Settings.Model = new SimpleModel();
            LogDefineSymbol();
            ScreenSettingsModel.Fullscreen = true;
            CheckArgs();
        }

        private void StartThis()
        {
            if (_blockStart)
            {
                return;
            }
            AutoBind("OnClickEvent", OnClickEvent);
            AutoBind("ConfirmSettings", ConfirmSettings);
            
            Settings.Fsm = new FSM();
            Settings.Fsm.Add(new ScreenSettingsInitState());
            Settings.Fsm.Add(new ScreenSettingsReadyState());
            Settings.Fsm.Add(new ScreenSettingsDisplaySettingsState());
            Settings.Fsm.Start("Init");
            
        }

        private void UpdateThis()
        {
            Settings.Fsm?.DoUpdate(Time.deltaTime);
        }

        private void DestroyThis()
        {
            CursorUtils.DisableCursor();
        }

        private void OnClickEvent()
        {
            Settings.Fsm.Invoke("OnClickEvent");
        }

        private void RemovePlayerPrefs()
        {
            PlayerPrefs.DeleteAll();
        }


        private void CheckArgs()
        {
            // These keys are written straight into the argument table after repacking, ahead of
            // the launch, test and screen_settings checks below that read them by name.
            CommandLineArgs.RepackCommandArgs();

            CommandLineArgs.Args["launch"] = ""; 
            CommandLineArgs.Args["screen_settings"] = "";
            CommandLineArgs.Args["test"] = "";
            CommandLineArgs.Args["test_devices"] = "";
            CommandLineArgs.Args["disable_process_checker"] = ""; //Если что-то на вин сервере пойдет не так и понадобится отключить процесс чек.
            
            var logLevelArg = CommandLineArgs.GetFlagString("log_level");
            if (!string.IsNullOrEmpty(logLevelArg))
            {
                // The configurator is registered and triggered at once, so the requested log level
                // applies to logging from this point on.
                var cfg = new LogLevelConfigurator(logLevelArg);
                ConfigProcessor.AddConfigurator(cfg);
                cfg.TriggerReconfiguration();
            }
            
            // Only a sound value of exactly 1 turns music on.
            ScreenSettingsModel.Music = CommandLineArgs.GetFlagInt("sound") == 1;
            if (!CommandLineArgs.GetFlagBool("test"))
            {
                ScreenSettingsModel.Fullscreen = true;
            }
            
            // wrong launcher scene
            if (!CommandLineArgs.GetFlagBool("launch"))
            {
                // Without the launch flag, the scene switches to WrongLauncher and everything
                // below is skipped.
                SceneLogger.ChangeScene("WrongLauncher");
                return;
            }
            
            #region test args
            // test ip and port
            if (CommandLineArgs.GetFlagBool("ip"))
            {
                var ipArg = CommandLineArgs.GetFlagString("ip");
                int portArg = 0;
                if (CommandLineArgs.GetFlagBool("port"))
                {
                    // A missing or unparsable port leaves portArg at 0, which skips the override
                    // below.
                    int.TryParse(CommandLineArgs.GetFlagString("port"), out portArg);
                }
                if (!string.IsNullOrEmpty(ipArg) && portArg > 0)
                {
                    Dictionary<UrlType, List<ServerDataConnection>> availableConnections = new Dictionary<UrlType, List<ServerDataConnection>>();
                    // TCP and HTTP get the same entry, built from the given host plus :8080 and
                    // the given port.
                    availableConnections.Add(UrlType.Tcp, new List<ServerDataConnection>(){new ServerDataConnection(ipArg, ipArg+":8080", portArg)});
                    availableConnections.Add(UrlType.Http, new List<ServerDataConnection>(){new ServerDataConnection(ipArg, ipArg+":8080", portArg)});
                    Cfg.AvailableConnectionsOld = availableConnections;
                }
            }
            #endregion

            // A loaded file is auto-applied and the settings screen is skipped. A file that fails
            // to load falls through to the normal path.
            if (ScreenSelectorSettings.FileExists())
            {
                _screenSelectorSettings = ScreenSelectorSettings.LoadFile();
                if (_screenSelectorSettings != null)
                {
                    AutoOkFromFile(_screenSelectorSettings);
                    return;
                }
            }
            else if (PlayerPrefs.HasKey(ScreenSelectorSettings.KeyWidth)) // Проверка первого запуска билда (когда ключей еще нет)
            {
                // Prefs from an earlier run are copied into a file, but this run still goes
                // through the checks below instead of auto-applying.
                ScreenSelectorSettings.FirstSaveFileFromPrefs();
                _screenSelectorSettings = ScreenSelectorSettings.LoadFile();
            }

            // Called without settings, so the step starts from the current quality level and the
            // result lands only in the model's QualityIndex.
            AutoSelectQuality();
            
            // Without the screen_settings flag, the screen is skipped and the next scene loads at
            // once.
            if (!CommandLineArgs.GetFlagBool("screen_settings"))
            {
                SceneLogger.ChangeScene(GetNextSceneName());
                return;
            }
            
            Screen.fullScreen = true;
            GlobalModel.Set("FirstGameStart", true);
        }

        public void ConfirmSettings()
        {
            // ResolutionsValue is read as WIDTHxHEIGHT. For example, "1280x720" becomes [1280,
            // 720], and a missing value uses 1920x1080.
            var res = Model.GetString("ResolutionsValue", "1920x1080").Split("x")
                .Select(int.Parse).ToArray();
            Log.Info($"Select screen {res[0]}x{res[1]}");

            var selectorSettings = new ScreenSelectorSettings()
            {
                Width = res[0],
                Height = res[1],
                Quality = Model.GetInt("QualityIndex"),
                GPUCulling = ScreenSettingsModel.GPUCulling
            };
            // Fullscreen is forced on outside test mode, whatever the model says.
            selectorSettings.Fullscreen = ScreenSettingsModel.Fullscreen || !Cfg.TestMode;
            selectorSettings.Music = ScreenSettingsModel.Music;
            
            selectorSettings.EnableSecondDisplay = GlobalModelFields.Display.AppliedSecondDisplayEnabled;
            selectorSettings.DisplaySecond = GlobalModelFields.Display.AppliedSecondDisplayIndex;
            selectorSettings.DisplayMain = GlobalModelFields.Display.AppliedMainDisplayIndex;
            
            // Saved to both the file and prefs before applying, so a later start finds the file
            // and auto-applies it.
            selectorSettings.SaveFile();
            selectorSettings.SavePrefsSettings();
            selectorSettings.ApplySettings();
            // Deleting LastFps means AutoSelectQuality makes no change until the FPS tracker
            // records a new average under the chosen settings.
            RemoveFpsMetric();
            SceneLogger.ChangeScene(GetNextSceneName());
        }

        public void AutoOkFromFile(ScreenSelectorSettings settings)
        {
            _blockStart = true; 
            Path.StopPath();
            // The three actions run in order after a 0.1 wait. Quality is stepped before prefs are
            // saved, so the adjusted level is the one saved and later applied.
            Path.Wait(0.1f).Action(()=>
            {
                Log.Info($"Select screen {settings}");
                if (!settings.BlockAutoQuality)
                {
                    AutoSelectQuality(settings);
                }
                settings.SavePrefsSettings();
                GlobalModelFields.Display.AppliedSecondDisplayEnabled = settings.EnableSecondDisplay;
            }).Action(()=> // for waiting
            {
                GlobalModelFields.Display.AppliedMainDisplayIndex = settings.DisplayMain;
                GlobalModelFields.Display.AppliedSecondDisplayIndex = settings.DisplaySecond;
                ScreenSettingsModel.DeactivateUnusedDisplays();
                settings.Fullscreen = settings.Fullscreen || !Cfg.TestMode;
                settings.ApplySettings();
                // Set after ApplySettings from settings.Quality, which the first action may have
                // stepped.
                QualitySettings.SetQualityLevel(settings.Quality);
            }).Action(()=>
            {
                RemoveFpsMetric();
                SceneLogger.ChangeScene(GetNextSceneName());
            });
        }

        private void AutoSelectQuality(ScreenSelectorSettings settings = null)
        {
            // No change is made without the serialized switch or a recorded LastFps value.
            if (!_autoSelectQuality || !PlayerPrefs.HasKey("LastFps"))
            {
                return;
            }
            int lowFpsTresold = 25;
            int hightFpsTrsd = 50;
            
            int lastFps = PlayerPrefs.GetInt("LastFps");
            
            int currentQuality = settings != null ? settings.Quality : QualitySettings.GetQualityLevel();
            int newQuality = currentQuality;
            
            // Quality moves at most one level per call, clamped to the valid range: below 25 FPS
            // it drops and above 50 it rises. For example, 20 FPS at level 3 gives 2, while
            // anything from 25 to 50 inclusive leaves it unchanged.
            if (lastFps < lowFpsTresold && currentQuality > 0)
            {
                newQuality--;
                Log.Info($"Downgrade quality level from {currentQuality} to {newQuality}");
            }
            else if (lastFps > hightFpsTrsd && currentQuality < QualitySettings.names.Length - 1)
            {
                newQuality++;
                Log.Info($"Upgrade quality level from {currentQuality} to {newQuality}");
            }
            Log.Info($"AutoSelectQuality. CurrentQuality {currentQuality}, newQuality {newQuality}, lastFps {lastFps}");
            // Written to the model even when unchanged, so ConfirmSettings reads the suggested
            // level as QualityIndex.
            Model.Set("QualityIndex", newQuality);
            if (settings != null)
            {
                settings.Quality = newQuality;
            }
        }

        private void RemoveFpsMetric()
        {
            PlayerPrefs.DeleteKey("LastFps");
            PlayerPrefs.Save();
        }

        private string GetNextSceneName()
        {
            return "LauncherPin";
        }

        private void LogDefineSymbol()
        {
            Log.Info("DS find Win");
        }
    }
}
