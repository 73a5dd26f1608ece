/*
 * Provides a shared base for the main game states and a generator for local fake bots. The state
 * base keeps the DynamicModel it is given and exposes the round state, the bot lists and the
 * client requester as typed views of model entries, so every state reading them sees the same
 * data. It also logs the round state and maps the round status to the scene to restore after a
 * disconnect. FakeLocalBotsSettings builds fake bot entries and chooses how many to show: either a
 * fixed 15, or a count derived from an hourly table of two weights.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Games.Common;
using org.ElvoMex.Core.Model;
using static org.ElvoMex.Core.Settings;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SingleGames;
using SolreTec.RocketGame.AutoSettings;
using SolreTec.RocketGame.RocketInternal;
using ZalmeNo.Internal.Proto;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;


namespace RocketGame.FsmMain
{
    public class ARocketGameBaseState : AMainState
    {
        private DynamicModel _model;
        protected override DynamicModel Model => _model;

        public ARocketGameBaseState(DynamicModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Read from the model on each access, not cached.
        /// </summary>
        protected MwGameState State => Model.Get<MwGameState>("State");

        public List<RoundBetInfo> BotsFakeLocal
        {
            get => Model.Get<List<RoundBetInfo>>("BotsFakeLocal");
            set => Model.Set("BotsFakeLocal", value);
        }

        public List<RoundBetInfo> Bots
        {
            get => Model.Get<List<RoundBetInfo>>("Bots");
            set => Model.Set("Bots", value);
        }

        protected RocketGameClientRequester Client => Model.Get<RocketGameClientRequester>("RocketGameClient");
        
        protected void LogState(string msg)
        {
            // Nothing is logged until a round state exists in the model.
            if (State == null)
            {
                return;
            }
            
            Log.Info($"[GAME STATE][status={State.Status}][id={State.Id}][uniqId={State.UniqueId}][kf={State.KfValue}][msg={msg}]");
        }

        /// <summary>
        /// Bet resumes in Ready, Play in Play, and both Win and Lose in Lose. Any other status
        /// falls back to Ready.
        /// </summary>
        protected override string FuncGetSceneAfterDisconnect()
        {
            switch (State.Status)
            {
                case PEventGameState.Bet: return "Ready";
                case PEventGameState.Play: return "Play";
                case PEventGameState.Win: 
                case PEventGameState.Lose: return "Lose";
            }

            return "Ready";
        }
    }

    /// <summary>
    /// Holds the current bot count limit and the hourly weights used to choose it.
    /// </summary>
    public class FakeLocalBotsSettings
    {
        private List<RoundBetInfo> _rocketBetInfos;
        private int _max;


        public int Max => _max;

        public List<RoundBetInfo> GetRandomRocketBetInfo()
        {
            // Draws ids from 100 to 999 until there are four distinct ones, then builds five named
            // entries per id, 20 in all. The stored list is replaced on each call.
            var deviceIds = new HashSet<ulong>();
            while (deviceIds.Count < 4)
            {
                deviceIds.Add((ulong)UnityEngine.Random.Range(100, 1000));
            }

            _rocketBetInfos = new List<RoundBetInfo>();
            foreach (var id in deviceIds)
            {
                for (var i = 1; i <= 5; i++)
                {
                    _rocketBetInfos.Add(new RoundBetInfo {
                        IsPlayer = false,
                        IsMobile = false,
                        IsCurrentDevice = false,
                        Name = RocketUtils.CreateOtherPlayerName("", i, true, id),
                        Place = 0,
                        DeviceId = id
                    });
                }
            }

            return _rocketBetInfos;
        }

        private class FakeRates
        {
            public int Rate1;
            public int Rate2;
        }

        /// <summary>
        /// The limit CalcMax uses when timeframe mode is off.
        /// </summary>
        private int _defaultMax = 15;

        /// <summary>
        /// Keyed by hour 0 to 23. Each hour has two weights, which CalcMaxForHour normalizes
        /// against all hours.
        /// </summary>
        private Dictionary<int, FakeRates> _rates;

        public FakeLocalBotsSettings()
        {
            _rocketBetInfos = new List<RoundBetInfo>();
            _max = 15;
            _defaultMax = 15;

            _rates = new Dictionary<int, FakeRates>
            {
                [0] = new FakeRates { Rate1 = 56, Rate2 = 318 },
                [1] = new FakeRates { Rate1 = 35, Rate2 = 185 },
                [2] = new FakeRates { Rate1 = 27, Rate2 = 104 },
                [3] = new FakeRates { Rate1 = 23, Rate2 = 70 },
                [4] = new FakeRates { Rate1 = 21, Rate2 = 50 },
                [5] = new FakeRates { Rate1 = 20, Rate2 = 40 },
                [6] = new FakeRates { Rate1 = 20, Rate2 = 37 },
                [7] = new FakeRates { Rate1 = 20, Rate2 = 26 },
                [8] = new FakeRates { Rate1 = 20, Rate2 = 30 },
                [9] = new FakeRates { Rate1 = 24, Rate2 = 39 },
                [10] = new FakeRates { Rate1 = 45, Rate2 = 139 },
                [11] = new FakeRates { Rate1 = 89, Rate2 = 324 },
                [12] = new FakeRates { Rate1 = 133, Rate2 = 558 },
                [13] = new FakeRates { Rate1 = 156, Rate2 = 688 },
                [14] = new FakeRates { Rate1 = 163, Rate2 = 635 },
                [15] = new FakeRates { Rate1 = 164, Rate2 = 571 },
                [16] = new FakeRates { Rate1 = 167, Rate2 = 593 },
                [17] = new FakeRates { Rate1 = 171, Rate2 = 691 },
                [18] = new FakeRates { Rate1 = 174, Rate2 = 805 },
                [19] = new FakeRates { Rate1 = 177, Rate2 = 888 },
                [20] = new FakeRates { Rate1 = 177, Rate2 = 1217 },
                [21] = new FakeRates { Rate1 = 171, Rate2 = 1509 },
                [22] = new FakeRates { Rate1 = 147, Rate2 = 1265 },
                [23] = new FakeRates { Rate1 = 100, Rate2 = 691 }
            };
        }

        public void CalcMax()
        {
            // With the global flag off, the limit stays at the default of 15.
            if (!GlobalModel.GetBool("LocalBotsTimeframeMode"))
            {
                _max = _defaultMax;
                return;
            }

            var currentHour = System.DateTime.Now.Hour % 24;
            _max = CalcMaxForHour(currentHour);
        }

        public int CalcMaxForHour(int currentHour)
        {
            // An hour missing from the table gives 0.
            if (!_rates.TryGetValue(currentHour, out var current))
            {
                return 0;
            }

            // Min and max are taken over all entries, so each weight becomes a position from 0 to
            // 1. If min equals max, the result is 0 instead of a division by zero.
            float minRate1 = _rates.Min(x => x.Value.Rate1);
            float maxRate1 = _rates.Max(x => x.Value.Rate1);
            float minRate2 = _rates.Min(x => x.Value.Rate2);
            float maxRate2 = _rates.Max(x => x.Value.Rate2);

            float norm1 = maxRate1 > minRate1
                ? (current.Rate1 - minRate1) / (maxRate1 - minRate1)
                : 0;

            float norm2 = maxRate2 > minRate2
                ? (current.Rate2 - minRate2) / (maxRate2 - minRate2)
                : 0;

            // The second weight counts for 70 percent, and the square root lifts small values.
            float normalized = Mathf.Sqrt(norm1 * 0.3f + norm2 * 0.7f);

            // For hour 0: norm1 = (56-20)/157 ≈ 0.23 and norm2 = (318-26)/1483 ≈ 0.20, so
            // sqrt(0.069+0.138) ≈ 0.45 and the target is about 7.36. That gives min 6 and max 10.
            float targetValue = Mathf.Lerp(1, 15, normalized);

            int min = Mathf.Clamp(Mathf.FloorToInt(targetValue - 1), 1, 15);
            int max = Mathf.Clamp(Mathf.CeilToInt(targetValue + 2), 1, 15);

            // Random.Range with ints excludes its upper bound, hence max + 1, so hour 0 returns 6
            // to 10. For hour 20 the target is about 13.99, which gives min 12 and a max clamped
            // from 16 to 15.
            return UnityEngine.Random.Range(min, max + 1);
        }
    }
}
