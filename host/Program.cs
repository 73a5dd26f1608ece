// The Unity player's part for the scripts of src/: it registers the root components of each
// scene the code loads, hands the command-line flags to CommandLineArgs, loads the first scene
// and runs the frame loop until Application.Quit; each line typed on stdin becomes key presses
// (its characters pressed together: "1" or "q"; or a key name such as "enter" or "space").
using System;
using System.Collections.Generic;
using System.Threading;
using FruitSlots._SRC.Field;
using FruitSlots._SRC.FSM_Fruit;
using org.ElvoMex.Tools;
using RocketGame.FsmMain;
using SolreTec;
using SolreTec.Common.Displays;
using SolreTec.Common.SystemSrc.CommonScenes;
using SolreTec.Common.SystemSrc.CommonScenes.NetConnector;
using SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings;
using SolreTec.Lobby;
using SolreTec.Piggy.FsmMain;
using SolreTec.Piggy.Test;
using SolreTec.Plinko.FsmMain;
using SolreTec.Plinko.Test;
using SolreTec.RocketGameWL._SRC.DebugData;
using SolreTec.RocketGameWL._SRC.TestBots;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Program
    {
        private const float FrameSeconds = 1f / 60f;

        public static int Main(string[] args)
        {
            log4net.Config.BasicConfigurator.Configure();
            CommandLineArgs.SetArgs(args);

            SceneManager.RegisterScene("ScreenSelector", typeof(Startup), typeof(MainFsmScreenSettings), typeof(DisplayActivating));
            SceneManager.RegisterScene("DebugData", typeof(Startup), typeof(DebugDataWeb2));
            SceneManager.RegisterScene("WrongLauncher", typeof(WrongLauncherMain));
            SceneManager.RegisterScene("NetConnector", typeof(NetConnectorMain), typeof(WifiList));
            SceneManager.RegisterScene("LauncherPin", typeof(LauncherMain));
            SceneManager.RegisterScene("Lobby", typeof(LobbyMain));
            SceneManager.RegisterScene("ExternalApp", typeof(ExternalAppMain));
            SceneManager.RegisterScene("Disconnect", typeof(DisconnectMain));
            SceneManager.RegisterScene("GAME_Rocket", typeof(RocketGameMain), typeof(RocketStateUpdater));
            SceneManager.RegisterScene("GAME_FruitSlot", typeof(FruitSlotMain), typeof(Reels));
            SceneManager.RegisterScene("GAME_Piggy", typeof(PiggyGameMain), typeof(LocalWebServerPiggy), typeof(LocalServerPiggy));
            SceneManager.RegisterScene("GAME_Plinko", typeof(PlinkoGameMain), typeof(LocalWebServerPlinko));
            SceneManager.RegisterScene("TestBots", typeof(Startup), typeof(TestBotMainRocketWeb));

            // Piggy and Plinko play against the code's own local servers, which their scenes hold.
            SceneManager.sceneLoaded += (scene, mode) =>
                GlobalModelFields.LocalServerEnable = scene.name == "GAME_Piggy" || scene.name == "GAME_Plinko";

            var firstScene = CommandLineArgs.GetFlagString("scene");
            SceneManager.LoadScene(string.IsNullOrEmpty(firstScene) ? "ScreenSelector" : firstScene);

            new Thread(ReadKeys) { IsBackground = true }.Start();
            EngineLoop.Run(FrameSeconds);
            return 0;
        }

        private static readonly Dictionary<string, Key> _namedKeys = new Dictionary<string, Key>(StringComparer.OrdinalIgnoreCase)
        {
            { "enter", Key.Enter },
            { "space", Key.Space },
            { "esc", Key.Escape },
            { "up", Key.UpArrow },
            { "down", Key.DownArrow },
            { "left", Key.LeftArrow },
            { "right", Key.RightArrow },
        };

        private static void ReadKeys()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (_namedKeys.TryGetValue(line, out var named))
                {
                    Keyboard.Press(named);
                    continue;
                }
                foreach (var c in line)
                {
                    if (char.IsDigit(c))
                        Keyboard.Press(c == '0' ? Key.Digit0 : Key.Digit1 + (c - '1'));
                    else if (char.IsLetter(c) && c < 128)
                        Keyboard.Press(Key.A + (char.ToUpperInvariant(c) - 'A'));
                }
            }
        }
    }
}
