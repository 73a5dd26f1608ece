/*
 * Keeps snapshots of server balances, jackpots and per-player local balances, and raises a shared
 * dirty flag whenever any of them changes. A timed loop writes all three plus the current ping as
 * one info log entry. On start, the three model events are bound to the update methods and an
 * initial server snapshot is pulled. The loop then logs at most once per tick and clears the flag,
 * so bursts of changes between ticks collapse into a single entry.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common
{
    public class ClientGameLogger : Binder
    {
        private List<PBalance> _balances = new List<PBalance>();
        private List<PEventJackpot> _jackpots = new List<PEventJackpot>();
        /// <summary>
        /// Dirty flag: the update methods only ever raise it by OR-ing in their own test, and only
        /// LogGameData clears it.
        /// </summary>
        private bool IsNeedLog { get; set; } = false;
        private Dictionary<int, long> _localBalance = new Dictionary<int, long>();

        public ClientGameLogger()
        {
            AddLoop(LogGameData, .2f);
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            AutoBind("OnAllServerBalancesChanged", UpdateServerBalances);
            AutoBind("OnJackpotsChanged", UpdateJackpots);
            AutoBind<int, long>("OnLocalBalanceChange", UpdateLocalBalances);
            UpdateServerBalances();
            UpdateJackpots();
        }

        public void UpdateServerBalances()
        {
            var balances = Model.GetList<PBalance>("AllServerBalances", new List<PBalance>());
            // An empty or missing list is ignored, so the previous snapshot stays and no change is
            // flagged.
            if (balances == null || balances.Count == 0) return;
            // A change is any of these: a different count, a shared Place with a different Value,
            // an old Place that is gone, or a new Place that was added. Example: old P_1:100,
            // P_2:50 and new P_1:100, P_2:60 have the same count, but the second test finds that
            // P_2 changed.
            IsNeedLog = IsNeedLog || _balances == null || _balances.Count != balances.Count ||
                        _balances.Any(betOld => balances.Any(betNew => betOld.Place == betNew.Place && betOld.Value != betNew.Value)) ||
                        _balances.Any(betOld => balances.All(betNew => betOld.Place != betNew.Place)) ||
                        balances.Any(betNew => _balances.All(betOld => betNew.Place != betOld.Place));
            _balances = new List<PBalance>(balances);
        }

        public void UpdateLocalBalances(int player, long balance)
        {
            // A player seen for the first time counts as a change, as does a new balance for a
            // known player.
            IsNeedLog = IsNeedLog || !_localBalance.ContainsKey(player) || _localBalance[player] != balance;
            if(!_localBalance.TryAdd(player, balance))
                _localBalance[player] = balance;
        }

        public void UpdateJackpots()
        {
            var jackpots = Model.GetList<PEventJackpot>("Jackpots", new List<PEventJackpot>());
            if (jackpots == null || jackpots.Count == 0) return;
            IsNeedLog = IsNeedLog || _jackpots == null || _jackpots.Count != jackpots.Count ||
                        _jackpots.Any(betOld => jackpots.Any(betNew => betOld.JackpotId == betNew.JackpotId && betOld.Accumulate != betNew.Accumulate)) ||
                        _jackpots.Any(betOld => jackpots.All(betNew => betOld.JackpotId != betNew.JackpotId)) ||
                        jackpots.Any(betNew => _jackpots.All(betOld => betNew.JackpotId != betOld.JackpotId));
            _jackpots = new List<PEventJackpot>(jackpots);
        }
        
        public void LogGameData()
        {
            if (IsNeedLog)
            {
                var ping = Model.GetInt("Ping", 0);
                Log.Info($"GAME_LOG:\n{GetBalanceLog()}\n{GetLocalBalanceLog()}\n{GetJackpotsLog()}\nPing:{ping}");
            }
            IsNeedLog = false;
        }

        private string GetJackpotsLog()
        {
            // Example output: "Jackpots: ID_3:V_1200, ID_4:V_80"; an empty snapshot gives just the
            // prefix.
            return "Jackpots: " + string.Join(", ", _jackpots.Select(j => $"ID_{j.JackpotId}:V_{j.Accumulate}"));
        }

        private string GetBalanceLog()
        {
            return "Server Balances: " + string.Join(", ", _balances.Select(b => $"P_{b.Place}:V_{b.Value}"));
        }
        
        private string GetLocalBalanceLog()
        {
            return "Local Balances: " + string.Join(", ", _localBalance.Select(b => $"P_{b.Key}:V_{b.Value}"));
        }
    }
}
