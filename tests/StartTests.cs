using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GameServer;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using Host;
using SolreTec;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings;
using SolreTec.Internal.Proto.GalleNo;
using SolreTec.Lobby;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    // The start as the host runs it, against the game-server stand-in on 127.0.0.1.
    public class StartTests
    {
        // One start, as a process has it: the launcher, the lobby, a game and back, the lobby's
        // demo mode.
        [Fact]
        public void LauncherShowsAPinUntilTheDeviceIsPairedThenTheLobbyOpensGamesTakesThemBackAndPlaysADemoThatAKeyPostpones()
        {
            StartToLobby();

            // The carousel holds the games GamesService offers; the first button turns it back to
            // the last game, both buttons together open the game in its middle.
            var carousel = Object.FindObjectOfType<CarouselLobby>();
            var games = GlobalModelFields.Services.GamesService.Games;
            Assert.Equal(games.Count, carousel.ElementCount);
            Keyboard.Press(Key.Digit1);
            Until(() => false, seconds: 0.5);
            var middle = games[((CarouselItemLobby)carousel.Items[carousel.Count]).ElementIndex];
            Assert.Equal("GAME_Plinko", middle.GameInfo.SceneName);
            Keyboard.Press(Key.Digit1);
            Keyboard.Press(Key.Q);
            Assert.True(Until(() => SceneManager.GetActiveScene().name == "GAME_Plinko"));
            Assert.Same(middle.InternalData, GlobalModelFields.Internal.CurrentInternalData);

            // Both buttons held for the player's back-to-lobby time.
            Assert.True(Until(() => GlobalModelFields.DeviceInputAvailable));
            Keyboard.Hold(Key.Digit1, 100);
            Keyboard.Hold(Key.Q, 100);
            Assert.True(Until(() => SceneManager.GetActiveScene().name == "Lobby"));

            // Left idle (here two seconds), the lobby shows its games one by one, then opens Rocket;
            // a key in the lobby postpones it.
            Scenes.Set(Object.FindObjectOfType<InactiveScrollLobbyChecker>(), "_firstWaitTime", 2d);
            var scroller = Object.FindObjectOfType<LobbyDemoModeAutoScroller>();
            Scenes.Set(scroller, "_showGameTime", 0.2f);
            Scenes.Set(scroller, "_fullScrollTimes", 1);
            for (var i = 0; i < 6; i++)
            {
                Keyboard.Press(Key.A);
                Until(() => false, seconds: 0.5);
            }
            Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
            Assert.False(Settings.GlobalModel.GetBool("IsDemoMode"));
            Assert.True(Until(() => SceneManager.GetActiveScene().name == "GAME_Rocket"));
            Assert.True(Settings.GlobalModel.GetBool("IsDemoMode"));

            // The games offered are those that the server's lobby state enables.
            GlobalModelFields.Services.GamesService.UpdateGames(new PModuleLobbyState { EnableGames = { new PModuleLobbyGame { Module = "plinko", Game = "plinko_x2" } } });
            Assert.Equal("GAME_Plinko", GlobalModelFields.Services.GamesService.Games.Single().GameInfo.SceneName);
        }

        // An external app put in the client's data folder: the lobby offers it after the games, both
        // buttons start it with the client's arguments, and its end brings the lobby back.
        [Fact]
        public void AnExternalAppInTheDataFolderIsOfferedRunsWithTheClientsArgumentsAndItsEndReturnsToTheLobby()
        {
            var app = Path.Combine(Application.persistentDataPath, "external_app");
            var argsFile = Path.Combine(Application.persistentDataPath, "external_app_args");
            File.Delete(argsFile);
            File.WriteAllText(app, $"#!/bin/sh\nprintf '%s\\n' \"$@\" > '{argsFile}'\nsleep 1\n");
            File.SetUnixFileMode(app, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            try
            {
                StartToLobby();

                var carousel = Object.FindObjectOfType<CarouselLobby>();
                var games = GlobalModelFields.Services.GamesService.Games;
                Assert.Equal(5, carousel.ElementCount);
                Keyboard.Press(Key.Digit1);
                Until(() => false, seconds: 0.5);
                Assert.True(games[((CarouselItemLobby)carousel.Items[carousel.Count]).ElementIndex].GameInfo.IsExternalApp);
                Keyboard.Press(Key.Digit1);
                Keyboard.Press(Key.Q);
                Assert.True(Until(() => SceneManager.GetActiveScene().name == "ExternalApp"));
                Assert.True(Until(() => SceneManager.GetActiveScene().name == "Lobby"));
                Assert.Equal(System.Environment.GetCommandLineArgs().Skip(1), File.ReadAllLines(argsFile));
            }
            finally
            {
                File.Delete(app);
            }
        }

        // The server's restart event reloads the game scene that runs: the crash game over the web
        // protocol, started from the debug scene with the debug billing's token paired.
        [Fact]
        public void TheServersRestartEventReloadsTheGameScene()
        {
            World.Reset();
            var port = LoopbackServers.FreePort();
            var devices = new Devices();
            devices.Pair(DebugDataStart.Token);
            using var rocket = new GameServer.RocketGame(devices);
            var server = new WebServer(devices, port, rocket);
            server.StartAsync().Wait();
            try
            {
                DebugDataStart.Apply(port);
                Assert.True(Until(() => SceneManager.GetActiveScene().name == "GAME_Rocket" && Settings.Fsm?.CurrentStateName is "Ready" or "Play" or "Lose"));

                var fsm = Settings.Fsm;
                server.PushRestart();
                Assert.True(Until(() => Settings.Fsm != fsm && Settings.Fsm?.CurrentStateName is "Ready" or "Play" or "Lose"));
                Assert.Equal("GAME_Rocket", SceneManager.GetActiveScene().name);
                Assert.Equal("GAME_Rocket", Settings.GlobalModel.GetString("ReturnGameScene"));
            }
            finally
            {
                server.StopAsync().Wait();
            }
        }

        // The screen settings' buttons, as the pointer clicks them: the display settings open, a
        // change is applied, Play goes on to the launcher; the -ip/-port flags are the TCP client's
        // server.
        [Fact]
        public void ScreenSettingsButtonsApplyADisplayChangeAndPlayAndTheTcpFlagsReachTheTcpClient()
        {
            World.Reset();
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            CommandLineArgs.SetArgs(new[] { "-ip", "127.0.0.1", "-port", port.ToString() });
            // A first start: no settings saved, so the screen shows.
            System.IO.File.Delete(ScreenSelectorSettings.PathToScreenFile);
            Scenes.Register();
            SceneManager.LoadScene("ScreenSelector");
            Assert.True(Until(() => Settings.Fsm?.CurrentStateName == "Init"));

            Host.Program.Click("DisplaySettings");
            Assert.Equal("DisplaySettings", Settings.Fsm.CurrentStateName);
            var secondDisplay = GlobalModelFields.Display.AppliedSecondDisplayEnabled;
            Host.Program.Click("SecondDisplay");
            Host.Program.Click("Apply");
            Assert.Equal("Ready", Settings.Fsm.CurrentStateName);
            Assert.Equal(!secondDisplay, GlobalModelFields.Display.AppliedSecondDisplayEnabled);
            Host.Program.Click("Play");

            Assert.True(Until(() => SceneManager.GetActiveScene().name == "LauncherPin", seconds: 5));
            Assert.True(Until(() => Startup.IsInitializedAll));
            GlobalModelFields.Services.GameClientService.CreateGameClient(false, Settings.Model, new ResponseHandler(Settings.Model), new MiddlewareConverter());
            Assert.True(Until(tcp.Pending, seconds: 5));
            tcp.Stop();
        }

        // The start as the host runs it, to the lobby; the launcher shows the PIN until it is paired.
        private static void StartToLobby()
        {
            World.Reset();
            var port = LoopbackServers.FreePort();
            var devices = new Devices();
            var server = new WebServer(devices, port);
            server.StartAsync().Wait();
            CommandLineArgs.SetArgs(new[] { "-base_url", $"http://127.0.0.1:{port}/" });
            Scenes.Register();

            SceneManager.LoadScene("ScreenSelector");
            Assert.True(Until(() => SceneManager.GetActiveScene().name == "LauncherPin"));
            Assert.True(Until(() => !string.IsNullOrEmpty(Settings.Model.GetString("PinCode"))));
            Assert.NotNull(devices.PairByPin(Settings.Model.GetString("PinCode")));

            Assert.True(Until(() => SceneManager.GetActiveScene().name == "Lobby"));
            Assert.True(Until(() => Settings.Model.GetLong("P1BalanceReal") == 100000));
            Assert.True(Until(() => GlobalModelFields.DeviceInputAvailable));
        }

        private static bool Until(System.Func<bool> condition, double seconds = 30) => LoopbackServers.Until(condition, seconds: seconds, frame: 0.1f);

        [Fact]
        public void WrongLauncherQuitsTheProgram()
        {
            World.Reset();
            Scenes.Register();

            SceneManager.LoadScene("WrongLauncher");

            Assert.True(LoopbackServers.Until(() => EngineLoop.QuitRequested, seconds: 5));
        }
    }
}
