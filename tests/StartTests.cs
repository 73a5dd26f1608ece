using GameServer;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using SolreTec;
using SolreTec.Common.Displays;
using SolreTec.Common.SystemSrc.CommonScenes;
using SolreTec.Common.SystemSrc.CommonScenes.ScreenSettings;
using SolreTec.Lobby;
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
            SceneManager.RegisterScene("ScreenSelector", typeof(Startup), typeof(MainFsmScreenSettings), typeof(DisplayActivating));
            SceneManager.RegisterScene("LauncherPin", typeof(LauncherMain));
            SceneManager.RegisterScene("Lobby", typeof(LobbyMain));

            SceneManager.LoadScene("ScreenSelector");
            Assert.True(LoopbackServers.Until(() => SceneManager.GetActiveScene().name == "LauncherPin", seconds: 30, frame: 0.1f));
            Assert.True(LoopbackServers.Until(() => !string.IsNullOrEmpty(Settings.Model.GetString("PinCode")), seconds: 30, frame: 0.1f));
            var pin = Settings.Model.GetString("PinCode");
            Assert.NotNull(devices.PairByPin(pin));

            Assert.True(LoopbackServers.Until(() => SceneManager.GetActiveScene().name == "Lobby", seconds: 30, frame: 0.1f));
            Assert.True(LoopbackServers.Until(() => Settings.Model.GetLong("P1BalanceReal") == 100000, seconds: 30, frame: 0.1f));
        }
    }
}
