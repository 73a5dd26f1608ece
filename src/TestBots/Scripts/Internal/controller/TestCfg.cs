/*
 * Holds the run's paths and settings as static state. Path defaults to a TestBots folder under
 * Unity's persistent data path, and PathResult stays null until a caller sets it. Settings keeps
 * its defaults until LoadSettings replaces it from JSON, and TestSettings can print a one-line
 * summary of itself.
 */
using System.IO;
using UnityEngine;

namespace SolreTec.TestBots
{
    // The bot run's settings, kept in TestCfg.Path/settings.json (written with the defaults when missing).
    public static class TestCfg
    {
        private const string SettingsFile = "settings.json";

        public static string Path = System.IO.Path.Combine(Application.persistentDataPath, "TestBots");
        public static string PathResult;
        public static TestSettings Settings = new TestSettings();

        public static void LoadSettings()
        {
            var file = System.IO.Path.Combine(Path, SettingsFile);

            if (!File.Exists(file))
            {
                // On a first run the defaults are written to disk and also kept in memory.
                SaveSettings();
                return;
            }

            // If the parser returns null, the settings fall back to the defaults.
            Settings = JsonUtility.FromJson<TestSettings>(File.ReadAllText(file)) ?? new TestSettings();
        }

        public static void SaveSettings()
        {
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Path);
            File.WriteAllText(System.IO.Path.Combine(Path, SettingsFile), JsonUtility.ToJson(Settings));
        }
    }

    [System.Serializable]
    public class TestSettings
    {
        public string GameModule = "crash";
        public bool RandomToken = true;
        public bool ResetTokenAfterBalance;
        public int MaxDevices = 10;
        public int SkipDevices;
        public int PlayersOnDevice = 1;
        public float TimeDelayInitBots = 1;
        public bool FileDebug = true;
        public bool SetMaxBetForTestFinal;
        public int MinBet = 10;
        public int MaxBet = 1000;
        public float BetRate = 80;
        public float MaxWaitBet = 3;
        public float CancelRate = 10;
        public float MaxWaitCancelBet = 2;
        public bool TakeByKf = true;
        public long MinTakeKf = 101;
        public long MaxTakeKf = 300;
        public float MaxWaitTake = 5;

        public string ToMainString()
        {
            // With the defaults this gives "crash devices:0+10 players:1 bets:10-1000 bet:80%
            // cancel:10% take:kf 101-300".
            return $"{GameModule} devices:{SkipDevices}+{MaxDevices} players:{PlayersOnDevice} bets:{MinBet}-{MaxBet} bet:{BetRate}% cancel:{CancelRate}% take:{(TakeByKf ? $"kf {MinTakeKf}-{MaxTakeKf}" : $"<{MaxWaitTake}s")}";
        }
    }
}
