using GameServer;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using Host;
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
        [Fact]
        public void LauncherShowsAPinUntilTheDeviceIsPairedThenOpensTheLobby()
        {
            World.Reset();
            var port = LoopbackServers.FreePort();
            var devices = new Devices();
            var server = new WebServer(devices, port);
            server.StartAsync().Wait();
            CommandLineArgs.SetArgs(new[] { "-base_url", $"http://127.0.0.1:{port}/" });
            Scenes.Register();

            SceneManager.LoadScene("ScreenSelector");
            Assert.True(LoopbackServers.Until(() => SceneManager.GetActiveScene().name == "LauncherPin", seconds: 30, frame: 0.1f));
            Assert.True(LoopbackServers.Until(() => !string.IsNullOrEmpty(Settings.Model.GetString("PinCode")), seconds: 30, frame: 0.1f));
            var pin = Settings.Model.GetString("PinCode");
            Assert.NotNull(devices.PairByPin(pin));

            Assert.True(LoopbackServers.Until(() => SceneManager.GetActiveScene().name == "Lobby", seconds: 30, frame: 0.1f));
            Assert.True(LoopbackServers.Until(() => Settings.Model.GetLong("P1BalanceReal") == 100000, seconds: 30, frame: 0.1f));

            // The carousel holds the games GamesService offers; both buttons together pick the middle one.
            var carousel = Object.FindObjectOfType<CarouselLobby>();
            var games = GlobalModelFields.Services.GamesService.Games;
            Assert.Equal(games.Count, carousel.ElementCount);
            Assert.True(LoopbackServers.Until(() => GlobalModelFields.DeviceInputAvailable, seconds: 10, frame: 0.1f));
            var middle = games[((CarouselItemLobby)carousel.Items[carousel.Count]).ElementIndex];
            Keyboard.Press(Key.Digit1);
            Keyboard.Press(Key.Q);
            Assert.True(LoopbackServers.Until(() => SceneManager.GetActiveScene().name == middle.GameInfo.SceneName, seconds: 10, frame: 0.1f));
            Assert.Same(middle.InternalData, GlobalModelFields.Internal.CurrentInternalData);
        }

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
