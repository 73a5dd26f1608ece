/*
 * Drives a load-test scene that connects many simulated bot devices to a game server, advances
 * them every frame, and gathers their statistics into on-screen text and rolling result files.
 * Tokens come either from freshly generated keys or from a token file. Devices are connected one
 * per tick of a loop. The set of live devices in _devices is the shared state: the per-frame
 * update advances it, and periodic loops prune unregistered devices, replace low-balance ones,
 * summarise stats and reset counters. Concrete subclasses supply the device and player factories;
 * this class only orchestrates them and reports on them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using log4net;
using Sirenix.Utilities;
using org.ElvoMex.Core;
using SolreTec.Common;
using SolreTec.GameStats;
using Google.Protobuf;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Serialization;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;
using TMPro;
using UnityEngine;

namespace SolreTec.TestBots
{
    /// <summary>
    /// Abstract base for a bot runner. A subclass decides which concrete TestBotDevice and
    /// TestBotPlayer types are built; everything else here works only through those base types.
    /// </summary>
    public abstract class TestBotMain : MonoBehaviourTool
    {
        /// <summary>
        /// UI targets. _mainData is rewritten every frame; _playerStats, _gameResultStats,
        /// _playerStates and _problemBets are rewritten only when UpdateStats runs.
        /// </summary>
        [SerializeField] private TMP_Text _mainData;
        [SerializeField] private TMP_Text _playerStats;
        [SerializeField] private TMP_Text _playerStates;
        [SerializeField] private TMP_Text _gameResultStats;
        [SerializeField] private TMP_Text _problemBets;
        /// <summary>
        /// When set, StartThis resets the log4net configuration before any other setup.
        /// </summary>
        [SerializeField] private bool _disableLogs;

        /// <summary>
        /// Devices that are currently live. ConnectNextDevice and CheckBalance add to it;
        /// DisableNotRegisterDevices and CheckBalance remove from it. Removed devices are disposed
        /// at the point of removal, so anything left here is disposed in DestroyThis.
        /// </summary>
        private List<TestBotDevice> _devices = new List<TestBotDevice>();
        /// <summary>
        /// Remembers every state name seen since the last hourly reset, so a state with no players
        /// right now still prints a zero row. Only its keys are read; the StateStats values stored
        /// here are never filled.
        /// </summary>
        private Dictionary<string, StateStats> _allStates = new Dictionary<string, StateStats>();
        private FastLogger _logger;
        /// <summary>
        /// Next position in DevicesLoaded to connect. It is also passed as the device index to the
        /// factory, including for replacement devices made by CheckBalance, which take whatever
        /// value it holds at that moment.
        /// </summary>
        private int _connectedIndex;
        /// <summary>
        /// Grows for the whole run. Each time a device is dropped, PrintDisable writes the full
        /// list again.
        /// </summary>
        private List<TestDeviceInfo> _notRegisteredDevices = new List<TestDeviceInfo>();
        /// <summary>
        /// Keyed "token_place". CalculateStats replaces it on each stats pass, and the RTP reports
        /// read it afterwards.
        /// </summary>
        private Dictionary<string, PlayerResultReport> _playerResults = new Dictionary<string, PlayerResultReport>();
        /// <summary>
        /// Connection queue built in StartThis. ConnectNextDevice walks it in order.
        /// </summary>
        public List<TestDeviceInfo> DevicesLoaded;
        /// <summary>
        /// Start of the elapsed-time display. ResetAllStats moves it forward.
        /// </summary>
        private DateTime _startNow = DateTime.UtcNow;

        // cached device response times for report
        private List<TokenValue> _deviceTimesWithoutResponse = new List<TokenValue>();

        // FPS-like frame-time stats
        private FrameTimeStats _frameTimeStats = new FrameTimeStats();

        /// <summary>
        /// Exact stat keys that TotalStatsToString marks with a *** prefix.
        /// </summary>
        private readonly HashSet<string> _highlightKeysRed = new HashSet<string>
        {
            "PlaceBetErrorWrongBetState",
            "CancelBetErrorWrongBetState",
            "TakeBetErrorWrongBetState",
            "PlaceBetGameClientNotConnected",
            "CancelBetGameClientNotConnected",
            "TakeBetGameClientNotConnected"
        };

        /// <summary>
        /// Registers lifecycle callbacks with the MonoBehaviourTool scheduler. StartConnectLoop is
        /// registered separately from StartThis because it reads
        /// TestCfg.Settings.TimeDelayInitBots, which only exists after StartThis has loaded the
        /// settings.
        /// </summary>
        public TestBotMain()
        {
            AddStart(StartThis);
            AddOne(StartConnectLoop, 2);
            AddUpdate(UpdateThis);
            AddLoop(UpdateStats, 3, 2);
            AddLoop(CheckBalance, 30, 2);
            AddLoop(ResetAllStats, 3600);
            AddDestroy(DestroyThis);
        }

        /// <summary>
        /// Setup order matters. Settings must be loaded before InitResultFolder, because the folder
        /// name uses SkipDevices and MaxDevices, and before the device list is built, because it
        /// uses RandomToken and MaxDevices.
        /// </summary>
        private void StartThis()
        {
            if (_disableLogs)
            {
                LogManager.ResetConfiguration();
            }

            Cfg.TestMode = true;
            Settings.Model = new SimpleModel();
            TestCfg.LoadSettings();
            InitResultFolder();
            _logger = new FastLogger(null);
            DevicesLoaded = new List<TestDeviceInfo>();

            // Random mode makes MaxDevices brand-new tokens. BitConverter.ToString gives
            // "AB-CD-…", and removing the dashes leaves a plain hex string that CreateDevice later
            // turns back into bytes.
            if (TestCfg.Settings.RandomToken)
            {
                for (int i = 0; i < TestCfg.Settings.MaxDevices; i++)
                {
                    DevicesLoaded.Add(new TestDeviceInfo()
                    {
                        AccountId = 0,
                        Token = BitConverter.ToString(KeyGenUtils.GenerateKey()).Replace("-", "")
                    });
                }
            }
            else
            {
                // create select users
                DevicesLoaded.AddRange(LoadAllOnlyTokens());
                // skip and take devices
                DevicesLoaded = DevicesLoaded.Skip(TestCfg.Settings.SkipDevices).Take(TestCfg.Settings.MaxDevices).ToList();
            }

            // Publishes the configured game module name into the global model under "GameModule".
            Settings.GlobalModel.Set("GameModule", TestCfg.Settings.GameModule);
            Debug.Log("START SUCCESS");
        }

        /// <summary>
        /// Runs only when random tokens are used and ResetTokenAfterBalance is on. Every device
        /// whose balance is below 1000 is disposed and replaced by a device with a new random
        /// token, so the number of live devices stays the same.
        /// </summary>
        private void CheckBalance()
        {
            if (!TestCfg.Settings.RandomToken || !TestCfg.Settings.ResetTokenAfterBalance)
            {
                return;
            }

            // The list is materialised first, because removing from _devices while the Where query
            // is still enumerating it would throw.
            var needReset = _devices.Where(d => d.GetBalance() < 1000).ToList();

            if (needReset.Count > 0)
            {
                for (int i = 0; i < needReset.Count; i++)
                {
                    // The device is removed before it is disposed, so no other callback sees a
                    // disposed device in the live list.
                    _devices.Remove(needReset[i]);
                    needReset[i].Dispose();
                    var newToken = new TestDeviceInfo()
                    {
                        Token = BitConverter.ToString(KeyGenUtils.GenerateKey()).Replace("-", "")
                    };
                    var device = CreateDevice(newToken);
                    _devices.Add(device);
                    Debug.LogError("Create user " + KeyGenUtils.ToKeyString(device.Client.Token));
                }
            }
        }

        /// <summary>
        /// Factories a subclass must provide. CreatePlayer's signature matches the playerFactory
        /// delegate that CreateDevice(TestDeviceInfo) passes to the second factory.
        /// </summary>
        protected abstract TestBotPlayer CreatePlayer(int place, DynamicModel model, TestBotGameClient gameClient, FastLogger logger);
        protected abstract TestBotDevice CreateDevice(ByteString token, int index, int accountId, FastLogger logger, Func<int, DynamicModel, TestBotGameClient, FastLogger, TestBotPlayer> playerFactory);

        private void DestroyThis()
        {
            foreach (var device in _devices)
            {
                device.Dispose();
            }
        }

        /// <summary>
        /// The loop period is TimeDelayInitBots. Each tick connects at most one device, so load
        /// builds up gradually rather than all at once.
        /// </summary>
        private void StartConnectLoop()
        {
            AddLoop(ConnectNextDevice, TestCfg.Settings.TimeDelayInitBots);
        }

        /// <summary>
        /// After the last entry the loop keeps firing but returns straight away.
        /// </summary>
        private void ConnectNextDevice()
        {
            if (_connectedIndex >= DevicesLoaded.Count)
            {
                return;
            }

            // The device is built with the current index, and the index is incremented afterwards,
            // so each device's index equals its position in DevicesLoaded.
            var info = DevicesLoaded[_connectedIndex];
            _devices.Add(CreateDevice(info));
            _connectedIndex++;
        }

        /// <summary>
        /// Converts the hex token to bytes, builds the device through the subclass factory and
        /// calls Init before returning, so callers only ever add initialised devices to _devices.
        /// </summary>
        private TestBotDevice CreateDevice(TestDeviceInfo info)
        {
            var device1 = ByteString.CopyFrom(KeyGenUtils.StringToByteArray(info.Token));
            var device = CreateDevice(device1, _connectedIndex, info.AccountId, _logger, CreatePlayer);
            device.Init();
            return device;
        }

        /// <summary>
        /// Reads TestCfg.Path/devices/tokens.txt, one token per line, with AccountId 0. If the
        /// devices directory is missing, the result is empty. If the directory exists but
        /// tokens.txt does not, File.ReadAllLines throws. Empty lines become entries with an empty
        /// token.
        /// </summary>
        public static List<TestDeviceInfo> LoadAllOnlyTokens()
        {
            string path = System.IO.Path.Combine(TestCfg.Path, "devices");
            var result = new List<TestDeviceInfo>();

            if (!Directory.Exists(path))
            {
                return result;
            }

            path = System.IO.Path.Combine(path, "tokens.txt");

            foreach (string line in File.ReadAllLines(path))
            {
                result.Add(new TestDeviceInfo
                {
                    AccountId = 0,
                    Token = line
                });
            }

            return result;
        }

        //create directory for save result
        private void InitResultFolder()
        {
            // The run counter is kept in PlayerPrefs across launches: the first launch gets 1 and
            // each later one gets the previous value plus 1.
            int countTest = 1;

            if (PlayerPrefs.HasKey("TestEnableCount"))
            {
                countTest = PlayerPrefs.GetInt("TestEnableCount") + 1;
            }

            PlayerPrefs.SetInt("TestEnableCount", countTest);
            // Saving now writes the counter to disk immediately instead of when the application
            // quits.
            PlayerPrefs.Save();

            // Builds a folder name in the form result/test_<run>_<UTC time>_<skip>_<skip+max>. For
            // example, run 3 with SkipDevices=10 and MaxDevices=50 ends in _3_…_10_60.
            TestCfg.PathResult = System.IO.Path.Combine(TestCfg.Path, "result",
                $"test_{countTest}_{DateTime.UtcNow:yyyy-MM-dd-HH-mm-ss}_{TestCfg.Settings.SkipDevices}_{TestCfg.Settings.SkipDevices + TestCfg.Settings.MaxDevices}");

            if (!Directory.Exists(TestCfg.PathResult))
            {
                // CreateDirectory also creates the intermediate "result" folder if it is missing.
                Directory.CreateDirectory(TestCfg.PathResult);
            }
        }

        /// <summary>
        /// Per-frame driver. It records the frame time in milliseconds (a deltaTime of 0.016 is
        /// stored as 16), advances every live device with the same deltaTime, then redraws the
        /// header text.
        /// </summary>
        private void UpdateThis()
        {
            float deltaTime = Time.deltaTime;
            _frameTimeStats?.Add(deltaTime * 1000f);

            foreach (var device in _devices)
            {
                device.UpdateThis(deltaTime);
            }

            UpdateMainInfo();
        }

        private void UpdateMainInfo()
        {
            _mainData.text = GetMainData();
        }

        /// <summary>
        /// Header text shown every frame and written at the top of each result file. The hh
        /// specifier prints the Hours component of the elapsed TimeSpan, not its total hours.
        /// Player count is summed over all live devices.
        /// </summary>
        private string GetMainData()
        {
            return
                $"{(DateTime.UtcNow.Subtract(_startNow)):hh\\:mm\\:ss\\.ffff}" +
                $"\n{DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()}" +
                $"\n{TestCfg.Settings.ToMainString()}" +
                $"\nDevices:{_devices.Count:N0}/{DevicesLoaded.Count:N0}" +
                $"\nPlayers:{_devices.Sum(d => d.Players.Count):N0}\n" +
                _frameTimeStats.GetReport();
        }

        /// <summary>
        /// One reporting pass. Unregistered devices are dropped first so they are left out of every
        /// total. CalculateStats must run before GetResultReport because it rebuilds
        /// _playerResults. CalculateDeviceStats also refreshes the TCP wait-time cache. The file
        /// text is assembled as device stats, header, player totals, result report and state table;
        /// SaveDataFile then adds the top lists.
        /// </summary>
        private void UpdateStats()
        {
            DisableNotRegisterDevices();
            StringBuilder sb = new StringBuilder();
            Dictionary<string, long> playerStats = CalculateStats();
            CalculateDeviceStats(sb);
            string text = TotalStatsToString(playerStats);
            string resultText = GetResultReport(playerStats);
            sb.AppendLine(GetMainData());
            sb.AppendLine(text);
            sb.AppendLine(resultText);
            _playerStats.text = text;
            _gameResultStats.text = resultText;
            UpdatePlayerStates(sb);

            if (TestCfg.Settings.FileDebug)
            {
                SaveDataFile(sb);
            }
        }

        private void DisableNotRegisterDevices()
        {
            // The loop runs backwards so that RemoveAt does not shift an entry that has not been
            // visited yet.
            for (int i = _devices.Count - 1; i >= 0; i--)
            {
                var device = _devices[i];

                if (device.Client.IsNotRegister)
                {
                    _devices.RemoveAt(i);
                    // Account id and hex token are kept before Dispose so they can still be
                    // written to the not-registered file.
                    _notRegisteredDevices.Add(new TestDeviceInfo
                    {
                        AccountId = device.Client.AccountId,
                        Token = device.Client.TokenHex,
                    });
                    device.Dispose();
                    PrintDisable();
                }
            }
        }

        /// <summary>
        /// Rewrites not_register.txt from scratch with the count followed by each entry's string
        /// form, one per line.
        /// </summary>
        private void PrintDisable()
        {
            string content = $"Not registered = " + _notRegisteredDevices.Count +
                             "\n" + string.Join("\n", _notRegisteredDevices);

            // Non-breaking spaces are turned into plain spaces before writing.
            File.WriteAllText(System.IO.Path.Combine(TestCfg.PathResult, "not_register.txt"), content.Replace('\u00A0', ' '));
        }

        /// <summary>
        /// Adds the top-5 RTP players and the top-10 devices for connection problems, writes a new
        /// timestamped file under ResultLogs, then trims that folder.
        /// </summary>
        private void SaveDataFile(StringBuilder sbResult)
        {
            sbResult.AppendLine(GetTopRtpResultReport(5));
            sbResult.Append(GetConnectionProblemTopReport(10));

            // number of output files
            int maxFileCountLimit = 6_000;
            var pathDirResult = System.IO.Path.Combine(TestCfg.PathResult, "ResultLogs");
            var resultFileName = "result";

            if (!Directory.Exists(pathDirResult))
            {
                Directory.CreateDirectory(pathDirResult);
            }

            var dateFormatted = DateTime.UtcNow.ToString("yyyy-MM-dd-HH-mm-ss");
            // The Unix-millisecond suffix keeps two writes within the same second from overwriting
            // each other.
            var fileName = $"{resultFileName}_{dateFormatted}_{DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()}.txt";
            // Some cultures use a non-breaking space as the N0 group separator; those characters
            // are written as ordinary spaces.
            File.WriteAllText(System.IO.Path.Combine(pathDirResult, fileName), sbResult.ToString().Replace('\u00A0', ' '));

            // List all files in the directory
            List<FileInfo> files =
                Directory.GetFiles(pathDirResult, $"{resultFileName}_*.txt")
                    .Select(f => new FileInfo(f))
                    .OrderByDescending(f => f.CreationTime)
                    .ToList();

            // Files are sorted newest first by creation time. Only the 6,000 newest are kept; any
            // file that cannot be deleted is reported to the console and skipped.
            if (files.Count > maxFileCountLimit)
            {
                foreach (var file in files.Skip(maxFileCountLimit))
                {
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine($@"failed error {file.Name}: {e.Message}");
                    }
                }
            }
        }

        private void UpdatePlayerStates(StringBuilder result)
        {
            string playerStates = CollectCurrentStateStats();
            result.AppendLine(playerStates);
            _playerStates.text = playerStates;
        }

        /// <summary>
        /// Merges every player's counters into one table. Most keys are summed.
        /// LuckyBetNoDropRounds is ignored, LuckyBetNoDropMin and LuckyBetNoDropMax keep the
        /// extreme value, keys containing "PingMax" keep the largest positive value, and other
        /// "Ping" keys become an average over players that reported a positive value. Players whose
        /// Stats is null are logged and skipped. Each player's report is stored in _playerResults
        /// along the way.
        /// </summary>
        private Dictionary<string, long> CalculateStats()
        {
            var total = new Dictionary<string, long>();
            var summary = new Dictionary<string, long>();
            var countAverage = new Dictionary<string, long>();
            var maxStats = new Dictionary<string, long>();
            _playerResults = new Dictionary<string, PlayerResultReport>();

            foreach (var device in _devices)
            {
                foreach (var player in device.Players)
                {
                    if (player.Stats == null)
                    {
                        Debug.LogError("Stats is NULL");
                        continue;
                    }

                    Dictionary<string, long> playerStats = player.Stats.Stats;

                    foreach (var kv in playerStats)
                    {
                        if (kv.Key == "LuckyBetNoDropRounds")
                        {
                            continue;
                        }

                        if (kv.Key == "LuckyBetNoDropMin")
                        {
                            if (total.ContainsKey(kv.Key))
                            {
                                total[kv.Key] = Math.Min(total[kv.Key], kv.Value);
                            }
                            else
                            {
                                total[kv.Key] = kv.Value;
                            }

                            continue;
                        }

                        if (kv.Key == "LuckyBetNoDropMax")
                        {
                            if (total.ContainsKey(kv.Key))
                            {
                                total[kv.Key] = Math.Max(total[kv.Key], kv.Value);
                            }
                            else
                            {
                                total[kv.Key] = kv.Value;
                            }

                            continue;
                        }

                        if (total.ContainsKey(kv.Key))
                        {
                            total[kv.Key] += kv.Value;
                        }
                        else
                        {
                            total[kv.Key] = kv.Value;
                        }

                        // Zero or negative ping values are still added to total, but they are not
                        // counted here, so they do not lower the average.
                        if (kv.Key.Contains("Ping") && kv.Value > 0)
                        {
                            if (kv.Key.Contains("PingMax"))
                            {
                                if (maxStats.TryGetValue(kv.Key, out var current))
                                {
                                    maxStats[kv.Key] = Math.Max(current, kv.Value);
                                }
                                else
                                {
                                    maxStats[kv.Key] = kv.Value;
                                }
                            }
                            else if (countAverage.ContainsKey(kv.Key))
                            {
                                countAverage[kv.Key] += 1;
                            }
                            else
                            {
                                countAverage[kv.Key] = 1;
                            }
                        }
                    }

                    CalculatePlayerStats(device.Client.TokenHex, player.Place, playerStats);
                }
            }

            foreach (var t in total)
            {
                summary[t.Key] = t.Value;
            }

            foreach (var a in countAverage)
            {
                // Integer division truncates. For example, two players with PingAvg 100 and 51,
                // plus one with 0, give 151 / 2 = 75.
                summary[a.Key] /= a.Value;
            }

            foreach (var max in maxStats)
            {
                // For PingMax keys, the maximum replaces the sum that total built up for them.
                summary[max.Key] = max.Value;
            }

            return summary;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two players on the same device share a place,
        /// because their keys would collide.
        /// </summary>
        private void CalculatePlayerStats(string token, int place, Dictionary<string, long> playerResults)
        {
            var report = new PlayerResultReport(token, place);
            report.UpdateStats(playerResults);
            _playerResults.Add($"{token}_{place}", report);
        }

        /// <summary>
        /// Sums device-level counters across all live devices. EmptyUFO, FakeUFO and UFOWin are not
        /// summed; their per-device values become average, min and max entries. JackpotUFO is both
        /// summed and averaged. The short text goes into the file builder and the long text, with
        /// UFO lines marked, goes to _problemBets.
        /// </summary>
        private Dictionary<string, long> CalculateDeviceStats(StringBuilder resultAll)
        {
            var total = new Dictionary<string, long>();
            var sbShort = new StringBuilder();
            var sbLong = new StringBuilder();
            var emptyUfoList = new List<long>();
            var fakeUfoList = new List<long>();
            var ufoWinList = new List<long>();
            var ufoJackpotList = new List<long>();

            foreach (var device in _devices)
            {
                foreach (var kv in device.DeviceStats.Stats)
                {
                    if (kv.Key == "EmptyUFO")
                    {
                        emptyUfoList.Add(kv.Value);
                        continue;
                    }

                    if (kv.Key == "FakeUFO")
                    {
                        fakeUfoList.Add(kv.Value);
                        continue;
                    }

                    if (kv.Key == "UFOWin")
                    {
                        ufoWinList.Add(kv.Value);
                        continue;
                    }

                    if (kv.Key == "JackpotUFO")
                    {
                        // No continue here, so JackpotUFO also falls through and is summed below.
                        ufoJackpotList.Add(kv.Value);
                    }

                    if (total.ContainsKey(kv.Key))
                    {
                        total[kv.Key] += kv.Value;
                    }
                    else
                    {
                        total[kv.Key] = kv.Value;
                    }
                }
            }

            if (emptyUfoList.Count > 0)
            {
                // Integer average over devices that report the key. For example, values 3 and 4
                // give 7 / 2 = 3.
                total["EmptyUFOAvarage"] = emptyUfoList.Sum() / emptyUfoList.Count;
                total["EmptyUFOMin"] = emptyUfoList.Min();
                total["EmptyUFOMax"] = emptyUfoList.Max();
            }

            if (fakeUfoList.Count > 0)
            {
                total["FakeUFOAvarage"] = fakeUfoList.Sum() / fakeUfoList.Count;
                total["FakeUFOMin"] = fakeUfoList.Min();
                total["FakeUFOMax"] = fakeUfoList.Max();
            }

            if (ufoWinList.Count > 0)
            {
                total["UFOWinAvarage"] = ufoWinList.Sum() / ufoWinList.Count;
                total["UFOWinMin"] = ufoWinList.Min();
                total["UFOWinMax"] = ufoWinList.Max();
            }

            if (ufoJackpotList.Count > 0)
            {
                total["JackpotUFOAvarage"] = ufoJackpotList.Sum() / ufoJackpotList.Count;
            }

            // Ordinal sorting gives an order that does not depend on the current culture.
            foreach (var kv in total.OrderBy(k => k.Key, StringComparer.Ordinal))
            {
                sbShort.AppendLine($"{kv.Key}: {kv.Value:N0}");
                sbLong.AppendLine(DeviceStatToString(kv));
            }

            sbLong.AppendLine("-------------------------");

            // TCP summary lines go after the sorted counters in both outputs; in the long output
            // they come after the dashed separator.
            InsertTcpStats(sbShort, sbLong);

            resultAll.AppendLine(sbShort.ToString());
            _problemBets.text = sbLong.ToString();
            return total;
        }

        private string DeviceStatToString(KeyValuePair<string, long> kv)
        {
            if (kv.Key.Contains("UFO"))
            {
                return $"***{kv.Key}: {kv.Value:N0}";
            }

            return $"{kv.Key}: {kv.Value:N0}";
        }

        /// <summary>
        /// Overall rates come from a report built on the summed totals, so they are ratios of sums,
        /// not averages of each player's ratio. For example, a total PlaceBetSum of 1,000 and
        /// TakeBetWin of 950 print "BET RTP: 95.00%".
        /// </summary>
        private string GetResultReport(Dictionary<string, long> stats)
        {
            var playerResult = new PlayerResultReport("", 0);
            playerResult.UpdateStats(stats);
            var result = new StringBuilder();
            result.Append("Bet Lucky: ").AppendFormat("{0:F2}%", playerResult.BetLuckyRate).AppendLine();
            result.Append("Bet Take: ").AppendFormat("{0:F2}%", playerResult.TakePercent).AppendLine();
            result.Append("Bet Cancel: ").AppendFormat("{0:F2}%", playerResult.CancelPercent).AppendLine();
            result.Append("BET RTP: ").AppendFormat("{0:F2}%", playerResult.RtpBet).AppendLine();
            result.Append("RTP with JP: ").AppendFormat("{0:F2}%", playerResult.AllRtp).AppendLine();

            if (_playerResults.Count > 0)
            {
                // Per-player min and max consider only players with a positive bet RTP. Everyone
                // else, including players with no bet sum, is counted on the zero-RTP line.
                var resultWithBet = _playerResults.Where(p => p.Value.RtpBet > 0).ToList();

                if (resultWithBet.Count > 0)
                {
                    result.Append("BET PLAYER RTP MIN: ").AppendFormat("{0:F2}%", resultWithBet.Min(p => p.Value.RtpBet))
                        .AppendLine();
                    result.Append("BET PLAYER RTP MAX: ").AppendFormat("{0:F2}%", resultWithBet.Max(p => p.Value.RtpBet))
                        .AppendLine();
                    result.Append("RTP PLAYER with JP MIN: ")
                        .AppendFormat("{0:F2}%", resultWithBet.Min(p => p.Value.AllRtp))
                        .AppendLine();
                    result.Append("RTP PLAYER with JP MAX: ")
                        .AppendFormat("{0:F2}%", resultWithBet.Max(p => p.Value.AllRtp))
                        .AppendLine();
                }

                result.Append("Players With zero RTP: ")
                    .AppendFormat("{0:N0}", _playerResults.Count - resultWithBet.Count).AppendLine();
            }
            
            return result.ToString();
        }

        /// <summary>
        /// Lists the top players by bet RTP and by RTP with jackpots, each line showing the
        /// token_place key and the report's summary string.
        /// </summary>
        private string GetTopRtpResultReport(int top)
        {
            var sb = new StringBuilder();
            var listByRtpBet = _playerResults.OrderByDescending(p => p.Value.RtpBet).Take(top);
            var listByRtpAll = _playerResults.OrderByDescending(p => p.Value.AllRtp).Take(top);

            sb.AppendLine("Top Bet RTP");

            foreach (var p in listByRtpBet)
            {
                sb.AppendLine(@$"{p.Key} {p.Value.RtpBet:F2}% Stats: {p.Value}");
            }

            sb.AppendLine();
            sb.AppendLine("Top All RTP");

            foreach (var p in listByRtpAll)
            {
                sb.AppendLine(@$"{p.Key} {p.Value.AllRtp:F2}% Stats: {p.Value}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// For each metric, ranks live devices by their own DeviceStats value. A device with no
        /// value for the key counts as 0, and a null DeviceStats or Stats also leaves 0.
        /// OrderByDescending is stable, so ties keep the order in _devices.
        /// </summary>
        private string GetConnectionProblemTopReport(int topCount)
        {
            var sb = new StringBuilder();
            void AppendMetric(string key)
            {
                var top = _devices
                    .Select(d =>
                    {
                        long val = 0;
                        d.DeviceStats?.Stats?.TryGetValue(key, out val);
                        return new TokenValue(d.Client.TokenHex, val);
                    })
                    .OrderByDescending(x => x.Value)
                    .Take(topCount);
            
                sb.AppendLine("TOP " + key);
                foreach (var item in top)
                {
                    sb.AppendLine($"{item.Token}: {item.Value}");
                }
            
                sb.AppendLine();
            }
            
            AppendMetric("SendStats_ConnectionProblem");
            AppendMetric("SendStats_Disconnect");
            return sb.ToString();
        }

        // report for longest device wait times
        private string GetWaitResponseTopReport(int topCount)
        {
            var sb = new StringBuilder();
            var top = _deviceTimesWithoutResponse.OrderByDescending(p => p.Value);

            sb.AppendLine("Time Without Response Time");
            foreach (var item in top.Take(topCount))
            {
                sb.AppendLine($"{item.Token}: {item.Value}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Prints the merged player totals in ordinal key order. Keys containing "ErrorBalance",
        /// "Lucky" or "Ping", and the exact keys in _highlightKeysRed, get a *** prefix; all the
        /// highlighted branches produce the same line format.
        /// </summary>
        private string TotalStatsToString(Dictionary<string, long> stats)
        {
            var sb = new StringBuilder();

            foreach (var kv in stats.OrderBy(k => k.Key, StringComparer.Ordinal))
            {
                if (kv.Key.Contains("ErrorBalance"))
                {
                    sb.AppendLine($"***{kv.Key}: {kv.Value:N0}");
                }
                else if (_highlightKeysRed.Contains(kv.Key))
                {
                    // highlight only the specified error counters
                    sb.AppendLine($"***{kv.Key}: {kv.Value:N0}");
                }
                else if (kv.Key.Contains("Lucky"))
                {
                    sb.AppendLine($"***{kv.Key}: {kv.Value:N0}");
                }
                else if (kv.Key.Contains("Ping"))
                {
                    sb.AppendLine($"***{kv.Key}: {kv.Value:N0}");
                }
                else
                {
                    sb.AppendLine($"{kv.Key}: {kv.Value:N0}");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Counts how many players are currently in each state and how long they have been in it.
        /// The time comes from the "CurrentState" timed action's start time up to now. For example,
        /// two players in one state for 2 s and 4 s give count 2, max 00:04.00 and avg 00:03.00.
        /// </summary>
        private string CollectCurrentStateStats()
        {
            var totalStates = new Dictionary<string, StateStats>();

            foreach (var device in _devices)
            {
                foreach (var player in device.Players)
                {
                    if (player.Stats != null && player.Stats.TimedStats.TryGetValue("CurrentState", out TimedAction act))
                    {
                        TimeSpan dt = DateTime.UtcNow - act.TimeStart;
                        if (!totalStates.TryGetValue(act.NameAction, out StateStats s))
                        {
                            s = new StateStats();
                            totalStates[act.NameAction] = s;
                        }

                        s.Count++;
                        s.Total += dt;
                        if (dt > s.Max)
                            s.Max = dt;
                    }
                }
            }

            foreach (string key in totalStates.Keys)
            {
                // Newly seen state names are remembered so that later passes print them with zero
                // count once no player is in them.
                _allStates.TryAdd(key, new StateStats());
            }

            // Render
            var sb = new StringBuilder();
            foreach (var kv in _allStates)
            {
                if (totalStates.TryGetValue(kv.Key, out StateStats s))
                {
                    // The name is left-aligned in 10 columns and the count in 4. The mm\:ss format
                    // shows only the Minutes component of each duration.
                    sb.AppendLine($"{kv.Key,-10} {s.Count,-4} max={s.Max:mm\\:ss\\.ff}, avg={s.Average:mm\\:ss\\.ff}");
                }
                else
                {
                    sb.AppendLine($"{kv.Key,-10} {0,-4} max=00:00.00, avg=00:00.00");
                }
            }
            
            return sb.ToString();
        }

        /// <summary>
        /// Running aggregate for one state name: number of players, longest time and summed time.
        /// </summary>
        private class StateStats
        {
            public int Count;
            public TimeSpan Max;
            public TimeSpan Total;

            /// <summary>
            /// Mean duration in ticks, or zero when nothing was counted, so there is no division by
            /// zero.
            /// </summary>
            public TimeSpan Average => Count > 0 ? TimeSpan.FromTicks(Total.Ticks / Count) : TimeSpan.Zero;

            public void Reset()
            {
                Count = 0;
                Max = TimeSpan.Zero;
                Total = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Summarises transport stats over devices that have TcpStats and appends the same block to
        /// every builder passed in. The early return also keeps the LINQ Average and Max calls
        /// below from throwing on an empty sequence.
        /// </summary>
        private void InsertTcpStats(params StringBuilder[] sbs)
        {
            var statsList = _devices
                .Where(s => s.TcpStats != null)
                .ToList();

            int totalCount = statsList.Count;

            if (totalCount == 0)
            {
                return;
            }

            // 1) Calculate total and avg stats
            int totalConn = statsList.Sum(s => s.TcpStats.TransportConnected);
            int totalDisconn = statsList.Sum(s => s.TcpStats.TransportDisconnected);
            double avgPingResp = statsList.Average(s => s.TcpStats.PingResponse.AveragePing);
            double avgPingComp = statsList.Average(s => s.TcpStats.PingComplete.AveragePing);
            // The "MaxAvg" figures are the mean of each device's own maximum ping, not the overall
            // maximum.
            double avgPingRespMax = statsList.Average(s => s.TcpStats.PingResponse.MaxPing);
            double avgPingCompMax = statsList.Average(s => s.TcpStats.PingComplete.MaxPing);
            int maxPingResp = statsList.Max(s => s.TcpStats.PingResponse.MaxPing);
            int maxPingComp = statsList.Max(s => s.TcpStats.PingComplete.MaxPing);
            int avgReqSize = (int)Math.Round(statsList.Average(s => s.TcpStats.RequestSizeHandler.AverageSize));
            int maxReqSize = statsList.Max(s => s.TcpStats.RequestSizeHandler.MaxSize);
            int avgRespSize = (int)Math.Round(statsList.Average(s => s.TcpStats.ResponseSizeHandler.AverageSize));
            int maxRespSize = statsList.Max(s => s.TcpStats.ResponseSizeHandler.MaxSize);
            int avgRespNoTrxSize = (int)Math.Round(statsList.Average(s => s.TcpStats.ResponseSizeNoTrxHandler.AverageSize));
            int maxRespNoTrxSize = statsList.Max(s => s.TcpStats.ResponseSizeNoTrxHandler.MaxSize);
            long totalSent30s = statsList.Sum(s => s.TcpStats.SentTraffic.Bytes);
            long totalRecv30s = statsList.Sum(s => s.TcpStats.ReceivedTraffic.Bytes);
            double totalSentWin = statsList.Sum(s => s.TcpStats.SentTraffic.BytesPerSecond);
            double totalRecvWin = statsList.Sum(s => s.TcpStats.ReceivedTraffic.BytesPerSecond);
            long totalSentTotal = statsList.Sum(s => s.TcpStats.SentTraffic.TotalBytes);
            long totalRecvTotal = statsList.Sum(s => s.TcpStats.ReceivedTraffic.TotalBytes);

            DateTime currentTime = DateTime.UtcNow;

            // Time without a response is measured per device in milliseconds from LastResponseTime
            // to one shared timestamp. It is cached for GetWaitResponseTopReport.
            _deviceTimesWithoutResponse = statsList
                .Select(s => new TokenValue(s.Client.TokenHex,
                    (long)currentTime.Subtract(s.TcpStats.LastResponseTime).TotalMilliseconds))
                .ToList();

            long maxTimeWithoutResp = _deviceTimesWithoutResponse.Max(s => s.Value);
            double avgTimeWithoutResp = _deviceTimesWithoutResponse.Average(s => s.Value);

            // 2) Append TCP stats to all passed StringBuilders with clear labels
            foreach (var sb in sbs)
            {
                sb.Append("TransportConnected: ").Append(totalConn.ToString("N0")).AppendLine();
                sb.Append("TransportDisconnected: ").Append(totalDisconn.ToString("N0")).AppendLine();
                
                sb.Append("TimeWithoutResponseMax: ").Append(maxTimeWithoutResp.ToString("N0")).AppendLine();
                sb.Append("TimeWithoutResponseAvg: ").Append(avgTimeWithoutResp.ToString("N0")).AppendLine();

                sb.Append("PingResponse: ").Append(avgPingResp.ToString("N0")).AppendLine();
                sb.Append("PingComplete: ").Append(avgPingComp.ToString("N0")).AppendLine();

                sb.Append("PingResponseMaxAvg: ").Append(avgPingRespMax.ToString("N0")).AppendLine();
                sb.Append("PingCompleteMaxAvg: ").Append(avgPingCompMax.ToString("N0")).AppendLine();

                sb.Append("PingResponseMax: ").Append(maxPingResp.ToString("N0")).AppendLine();
                sb.Append("PingCompleteMax: ").Append(maxPingComp.ToString("N0")).AppendLine();

                sb.Append("RequestSizeAverage: ").Append(avgReqSize.ToString("N0")).AppendLine();
                sb.Append("RequestSizeMax: ").Append(maxReqSize.ToString("N0")).AppendLine();

                sb.Append("ResponseSizeAverage: ").Append(avgRespSize.ToString("N0")).AppendLine();
                sb.Append("ResponseSizeMax: ").Append(maxRespSize.ToString("N0")).AppendLine();

                sb.Append("ResponseNoTrxSizeAverage: ").Append(avgRespNoTrxSize.ToString("N0")).AppendLine();
                sb.Append("ResponseNoTrxSizeMax: ").Append(maxRespNoTrxSize.ToString("N0")).AppendLine();
                
                // The long totals divided by the int device count use integer division. For
                // example, 1,000, 2,000 and 2,500 bytes over 3 devices print 1,833. The window
                // rates are doubles and keep their fraction until N0 rounds them.
                sb.Append("AVG Sent 30s: ").Append((totalSent30s / totalCount).ToString("N0")).AppendLine();
                sb.Append("AVG Sent window/s.: ").Append((totalSentWin / totalCount).ToString("N0")).AppendLine();
                sb.Append("AVG Sent total: ").Append((totalSentTotal / totalCount).ToString("N0")).AppendLine();
                sb.Append("AVG Received 30s: ").Append((totalRecv30s / totalCount).ToString("N0")).AppendLine();
                sb.Append("AVG Received window/s.: ").Append((totalRecvWin / totalCount).ToString("N0")).AppendLine();
                sb.Append("AVG Received total: ").Append((totalRecvTotal / totalCount).ToString("N0")).AppendLine();
                
                sb.Append("TOTAL Sent 30s: ").Append(totalSent30s.ToString("N0")).AppendLine();
                sb.Append("TOTAL Sent window/s.: ").Append(totalSentWin.ToString("N0")).AppendLine();
                sb.Append("TOTAL Sent total: ").Append(totalSentTotal.ToString("N0")).AppendLine();
                sb.Append("TOTAL Received 30s: ").Append(totalRecv30s.ToString("N0")).AppendLine();
                sb.Append("TOTAL Received window/s.: ").Append(totalRecvWin.ToString("N0")).AppendLine();
                sb.Append("TOTAL Received total: ").Append(totalRecvTotal.ToString("N0")).AppendLine();
            }
        }

        /// <summary>
        /// Hourly reset. It restarts the elapsed clock, forgets state names, and zeroes the device,
        /// client, game-updater and player counters, then the TCP counters. LastResponseTime is not
        /// touched, so time-without-response keeps growing across resets.
        /// </summary>
        private void ResetAllStats()
        {
            _startNow = DateTime.UtcNow;
            _allStates.Clear();

            foreach (var device in _devices)
            {
                device.DeviceStats.Reset();
                device.Client.Stats.Reset();
                device.GameUpdater.CountConnectionProblem = 0;
                device.GameUpdater.CountDisconnect = 0;
                foreach (var player in device.Players)
                {
                    player.Stats.Reset();
                }
            }

            var tcpStats = _devices.Select(d => d.TcpStats).Where(s => s != null).ToList();

            // Reset only TCP-part
            if (tcpStats.Count == 0)
            {
                return;
            }

            foreach (var s in tcpStats)
            {
                s.TransportConnected = 0;
                s.TransportDisconnected = 0;

                s.PingComplete.Reset();
                s.PingResponse.Reset();

                s.RequestSizeHandler.Reset();
                s.ResponseSizeHandler.Reset();
                s.ResponseSizeNoTrxHandler.Reset();

                s.SentTraffic.Reset();
                s.ReceivedTraffic.Reset();
            }
        }

        /// <summary>
        /// Writes the current TestCfg settings through TestCfg.SaveSettings.
        /// </summary>
        private void CreateSettingFile()
        {
            TestCfg.SaveSettings();
        }

        /// <summary>
        /// One player's betting outcome, or the overall totals when built with an empty token and
        /// place 0. Raw counters are copied from stat keys, and the percentages are derived from
        /// them.
        /// </summary>
        private class PlayerResultReport
        {
            public string Token;
            public long Place;
            public long BetSuccess;
            public long BetLucky;
            public long BetSum;
            public long BetCancel;
            public long TakeSuccess;
            public long TakeSum;
            public long JackpotsWin;
            public long GlobalJackpotsWin;
            public double BetLuckyRate { get; private set; }
            public double AllRtp { get; private set; }
            public long AllWin { get; private set; }
            public double RtpBet { get; private set; }
            public double TakePercent { get; private set; }
            public double CancelPercent { get; private set; }

            public PlayerResultReport(string token, long place)
            {
                Token = token;
                Place = place;
            }

            public void UpdateStats(Dictionary<string, long> playerStats)
            {
                // A missing key counts as 0, so a player with no bets yields all-zero rates.
                long Get(string key) => playerStats.GetValueOrDefault(key, 0);

                BetSuccess = Get("PlaceBetSuccess");
                BetLucky = Get("PlaceBetLucky");
                BetSum = Get("PlaceBetSum");
                BetCancel = Get("CancelBetSuccess");
                TakeSuccess = Get("TakeBetSuccess");
                TakeSum = Get("TakeBetWin");
                JackpotsWin = Get("EventJackpotSum");
                GlobalJackpotsWin = Get("EventJackpotGlobalSum");
                CalcStats();
            }

            /// <summary>
            /// Each rate checks its denominator before dividing. For example, BetSuccess 200,
            /// BetCancel 20 and TakeSuccess 90 give CancelPercent 10 and TakePercent 90/180 = 50.
            /// BetSum 10,000, TakeSum 9,000 and jackpots of 500 and 100 give RtpBet 90, AllWin
            /// 9,600 and AllRtp 96.
            /// </summary>
            private void CalcStats()
            {
                CancelPercent = BetSuccess > 0 ? (BetCancel / (double)BetSuccess) * 100 : 0;
                TakePercent = BetSuccess - BetCancel > 0 ? TakeSuccess / (double)(BetSuccess - BetCancel) * 100 : 0;
                RtpBet = BetSum > 0 ? TakeSum / (double)BetSum * 100 : 0;
                AllWin = TakeSum + JackpotsWin + GlobalJackpotsWin;
                AllRtp = BetSum > 0 ? AllWin / (double)BetSum * 100 : 0;
                BetLuckyRate = BetSuccess > 0 ? BetLucky / (double)BetSuccess * 100 : 0;
            }

            /// <summary>
            /// Single-line summary used in the top-RTP report. BetLuckyRate is printed with N0, so
            /// it is rounded to a whole number, while the other rates keep two decimals.
            /// </summary>
            public override string ToString()
            {
                return
                    $"{nameof(Token)}: {nameof(BetSuccess)}: {BetSuccess:N0}, {nameof(BetLucky)}: {BetLucky:N0}, {nameof(BetSum)}: {BetSum:N0}, {nameof(BetCancel)}: {BetCancel:N0}, {nameof(TakeSuccess)}: {TakeSuccess:N0}, {nameof(TakeSum)}: {TakeSum:N0}, {nameof(JackpotsWin)}: {JackpotsWin:N0}, {nameof(GlobalJackpotsWin)}: {GlobalJackpotsWin:N0}, {nameof(BetLuckyRate)}: {BetLuckyRate:N0}, {nameof(AllRtp)}: {AllRtp:F2}, {nameof(AllWin)}: {AllWin:N0}, {nameof(RtpBet)}: {RtpBet:F2}, {nameof(TakePercent)}: {TakePercent:F2}, {nameof(CancelPercent)}: {CancelPercent:F2}";
            }
        }

        /// <summary>
        /// Pairs a device's hex token with one numeric metric for the ranking reports.
        /// </summary>
        private class TokenValue
        {
            public string Token;
            public long Value;

            public TokenValue(string token, long value)
            {
                Token = token;
                Value = value;
            }
        }

        // FPS-like frame-time storage and reporting
        public class FrameTimeStats
        {
            /// <summary>
            /// Rolling window of the most recent frame times in milliseconds, oldest first, capped
            /// at MaxFrames.
            /// </summary>
            private readonly List<double> _frames = new List<double>();
            private const int MaxFrames = 1000;

            /// <summary>
            /// Once the cap is passed, the oldest entry is dropped from the front.
            /// </summary>
            public void Add(double time)
            {
                _frames.Add(time);
                if (_frames.Count > MaxFrames)
                    _frames.RemoveAt(0);
            }

            /// <summary>
            /// Averages and maxima over the last 20, 100 and 1000 frames, each rounded to whole
            /// milliseconds.
            /// </summary>
            public string GetReport()
            {
                var sb = new StringBuilder();
                sb.Append("FpsTimeAvg20=").Append($"{Avg(20):F0}").AppendLine("ms");
                sb.Append("FpsTimeAvg100=").Append($"{Avg(100):F0}").AppendLine("ms");
                sb.Append("FpsTimeAvg1000=").Append($"{Avg(MaxFrames):F0}").AppendLine("ms");
                sb.Append("FpsTimeMax20=").Append($"{Max(20):F0}").AppendLine("ms");
                sb.Append("FpsTimeMax100=").Append($"{Max(100):F0}").AppendLine("ms");
                sb.Append("FpsTimeMax1000=").Append($"{Max(MaxFrames):F0}").AppendLine("ms");
                return sb.ToString();
            }

            /// <summary>
            /// Uses the last count frames, or fewer if fewer were recorded. For example, with 50
            /// frames stored, Avg(100) averages all 50. It returns 0 when the window is empty.
            /// </summary>
            private double Avg(int count)
            {
                int n = Math.Min(count, _frames.Count);
                if (n == 0)
                {
                    return 0;
                }

                double sum = 0;
                for (int i = _frames.Count - n; i < _frames.Count; i++)
                {
                    sum += _frames[i];
                }

                return sum / n;
            }

            /// <summary>
            /// Same window rule as Avg. It starts from double.MinValue so any recorded time
            /// replaces it, and it returns 0 when nothing has been recorded.
            /// </summary>
            private double Max(int count)
            {
                int n = Math.Min(count, _frames.Count);
                if (n == 0)
                {
                    return 0;
                }

                double maxVal = double.MinValue;
                for (int i = _frames.Count - n; i < _frames.Count; i++)
                {
                    if (_frames[i] > maxVal)
                        maxVal = _frames[i];
                }

                return maxVal;
            }
        }
    }
}
