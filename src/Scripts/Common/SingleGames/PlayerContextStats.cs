using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;

namespace SolreTec.Common.SingleGames
{
    // The player's counters and log lines; each line tells the player and the cash state.
    public class PlayerContextStats : PlayerContext
    {
        private readonly PlayerContextCash _cash;

        public PlayerContextStats(int playerIndex, DynamicModel model, PlayerContextCash cash, bool reserved = false) : base(playerIndex, model, reserved)
        {
            _cash = cash;
        }

        public GameStats.GameStats Stats { get; set; }

        protected virtual string GetLogMsg(string message) => $"[P{PlayerIndex}] {message} [BalanceReal={_cash.BalanceReal}][Bet={_cash.Bet}]";

        public void PlayerLogInfo(string message, string color = null) => Log.Info(Colored(GetLogMsg(message), color));

        public void PlayerLogWarn(string message) => Log.Warn(GetLogMsg(message));

        public void PlayerLogError(string message, string color = null) => Log.Error(Colored(GetLogMsg(message), color));

        // After an answer: the real balance should have moved by the change since balanceBefore.
        public void StatsCheckBalance(long change, long balanceBefore, string name)
        {
            var expected = balanceBefore + change;
            if (_cash.BalanceReal == expected)
            {
                return;
            }

            Stats?.AddStat($"{name}BalanceMismatch");
            PlayerLogWarn($"{name}: balance {_cash.BalanceReal}, expected {expected} ({balanceBefore} + {change})");
        }

        // The last answer time of the request in ms, and the longest under "{name}Max".
        public void SetPing(DateTime timeStart, string name)
        {
            if (Stats == null)
            {
                return;
            }

            var ping = (long)(DateTime.Now - timeStart).TotalMilliseconds;
            Stats.AddStat(name, ping, true);
            if (ping > Stats.GetStat(name + "Max", 0))
            {
                Stats.AddStat(name + "Max", ping, true);
            }
        }

        private static string Colored(string text, string color) => color == null ? text : $"<color={color}>{text}</color>";
    }
}
