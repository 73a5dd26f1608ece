using System;
using System.Collections.Generic;

namespace SolreTec.GameStats
{
    // Counters by name, and per name the action going on since when.
    public class GameStats
    {
        public Dictionary<string, long> Stats { get; } = new Dictionary<string, long>();

        public Dictionary<string, TimedAction> TimedStats { get; } = new Dictionary<string, TimedAction>();

        public virtual void AddStat(string stat, long value = 1, bool resetOldValue = false)
        {
            Stats[stat] = resetOldValue ? value : GetStat(stat, 0) + value;
        }

        public long GetStat(string stat, long defaultValue)
        {
            return Stats.TryGetValue(stat, out var value) ? value : defaultValue;
        }

        // The action is timed from now unless it is the one already going on and isNotResetTimer is set;
        // its value is counted under "{stat}_{action}".
        public virtual void AddTimedAction(string stat, string action, long value = 0, bool resetOldValue = false, bool isNotResetTimer = false)
        {
            if (!isNotResetTimer || !TimedStats.TryGetValue(stat, out var current) || current.NameAction != action)
            {
                TimedStats[stat] = new TimedAction(action, DateTime.UtcNow);
            }

            var key = $"{stat}_{action}";
            Stats[key] = resetOldValue ? value : GetStat(key, 0) + value;
        }

        public void Reset()
        {
            Stats.Clear();
            TimedStats.Clear();
        }
    }
}
