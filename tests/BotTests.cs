using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GameServer;
using org.ElvoMex.Core;
using SolreTec.Common;
using SolreTec.Common.Internal.Client;
using SolreTec.RocketGameWL._SRC.TestBots;
using SolreTec.TestBots;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    // The load-test scene's main with one bot device playing Rocket on the web protocol against the
    // game-server stand-in, and one whose token isn't paired; its result files count the rounds
    // played and name the device that isn't registered.
    public class BotTests : IDisposable
    {
        private static readonly byte[] Key = { 0x42, 0x4f, 0x54, 0x01, 0x02, 0x03, 0x04, 0x05 };

        private const string Unpaired = "0BB0BB0BB0BB0BB0";

        /// <summary>
        /// Eight bytes give 16 upper-case hex digits, the same length as Unpaired.
        /// </summary>
        private readonly string _token = Convert.ToHexString(Key);
        private readonly Devices _devices = new Devices();
        private readonly GameServer.RocketGame _rocket;
        private readonly WebServer _web;
        private GameObject _main;

        public BotTests()
        {
            // Only this token is paired, so Unpaired is the one the server refuses.
            _devices.Pair(_token);
            // Every round crashes at 1.30 (some 3.5 s into the flight).
            _rocket = new GameServer.RocketGame(_devices, betMs: 2500, crashMs: 300, nextCrash: () => 130);
            var port = LoopbackServers.FreePort();
            _web = new WebServer(_devices, port, _rocket);
            _web.StartAsync().Wait();
            var url = $"http://127.0.0.1:{port}/";
            Cfg.AvailableConnectionsWeb[Cfg.CurrentUrlType] = new List<ServerDataConnection> { new ServerDataConnection(url, url, 0) };
        }

        [Fact]
        public void BotPlaysRocketRoundsOnTheWebAndItsStatsCountThemAndAnUnpairedOneIsReported()
        {
            // A fresh folder per run, so result files from earlier runs never count.
            TestCfg.Path = Directory.CreateTempSubdirectory("bots-").FullName;
            Directory.CreateDirectory(Path.Combine(TestCfg.Path, "devices"));
            // Both tokens are listed, and MaxDevices is 2 so both devices start.
            File.WriteAllLines(Path.Combine(TestCfg.Path, "devices", "tokens.txt"), new[] { _token, Unpaired });
            TestCfg.Settings = new TestSettings
            {
                RandomToken = false,
                MaxDevices = 2,
                TimeDelayInitBots = 0.1f,
                BetRate = 100,
                MaxWaitBet = 0.5f,
                CancelRate = 0,
                MinBet = 10,
                MaxBet = 100,
                TakeByKf = true,
                MinTakeKf = 102,
                MaxTakeKf = 110
            };
            TestCfg.SaveSettings();

            _main = new GameObject("TestBotMain");
            _main.AddComponent<TestBotMainRocketWeb>();

            // Steps 0.02 s frames while polling. Forty seconds covers several rounds of 2.5 s
            // betting plus about 3.5 s of flight.
            Assert.True(LoopbackServers.Until(() => Stat("PlaceBetSuccess") >= 2 && Stat("TakeBetSuccess") >= 1, seconds: 40, frame: 0.02f));
            // The stand-in settled the bot's bets and wins on its account.
            Assert.NotEqual(100000, _devices.Credits(_token, 1));
            // The server answered the unpaired one with a PIN.
            Assert.Contains(Unpaired, File.ReadAllText(Path.Combine(TestCfg.PathResult, "not_register.txt")));
        }

        // A counter in the newest report of the run (written every 3 s).
        private static long Stat(string name)
        {
            // Before the main has set up its result path there is nothing to read; 0 keeps the
            // poll going.
            if (TestCfg.PathResult == null)
            {
                return 0;
            }

            var dir = Path.Combine(TestCfg.PathResult, "ResultLogs");
            // The last name in ordinal order is taken as the newest report.
            var last = Directory.Exists(dir) ? Directory.GetFiles(dir, "result_*.txt").OrderBy(f => f).LastOrDefault() : null;
            // Allows leading asterisks and thousands separators. For example, "**PlaceBetSuccess:
            // 1,234" gives 1234. Match.Empty never succeeds.
            var match = last == null ? Match.Empty : Regex.Match(File.ReadAllText(last), $@"^\**{name}: ([\d,]+)\s*$", RegexOptions.Multiline);
            return match.Success ? long.Parse(match.Groups[1].Value.Replace(",", "")) : 0;
        }

        public void Dispose()
        {
            // Null when the test failed before creating the main.
            if (_main != null)
            {
                Object.DestroyImmediate(_main);
            }

            _web.StopAsync().Wait();
            _rocket.Dispose();
        }
    }
}
