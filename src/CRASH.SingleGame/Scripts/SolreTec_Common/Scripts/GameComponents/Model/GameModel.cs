/*
 * Keeps game state in named dynamic fields, merging the caller's fields with bet-ladder defaults,
 * and ties each player's bet to an index into that ladder. The constructor seeds every player slot
 * with index 0 and the first ladder value, then binds named events to handlers that revalidate
 * indexes, pick bets, refresh the table maximum and recompute balances.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Utils;

namespace SolreTec.Common.GameComponents
{
    public class GameModel : DynamicModel
    {
        static Dictionary<string, object> _defaultFields = new()
        {
            { "BetArray", new[] { 1, 2, 3, 5, 10, 20, 50, 100, } },
            { "BetIndex", 0 },
            { "Bet", 1 },
            { "Balance", null },
        };

        public void OnBetArrayChanged()
        {
            // A missing ladder is replaced through SilentSet by a three-step fallback, and the
            // local copy matches it so the loop below uses the same values.
            var betArray = this.Get("BetArray", (int[])null);
            if (betArray == null)
            {
                SilentSet("BetArray", new[] { 10, 20, 30 });
                betArray = new[] { 10, 20, 30 };
            }
            Log.Debug("Set new bets array " + string.Join(",", betArray.Select(i => $"{i}")));
            for (var i = 1; i <= GetInt("MaxPlayerCount", 8); ++i)
            {
                // An index past the new ladder's end is pulled to its last slot; in-range indexes
                // are re-resolved so the bet follows the new values.
                if (ContainsKey($"P{i}BetIndex") && GetInt($"P{i}BetIndex", 0) > betArray.Length - 1)
                {
                    Set($"P{i}BetIndex", betArray.Length - 1);
                }
                else if (ContainsKey($"P{i}BetIndex"))
                {
                    OnBetIndexChanged(i);
                }
            }
        }

        void OnBetIndexChanged(int index)
        {
            var newIndex = GetInt($"P{index}BetIndex", 0);
            var betArray = GetArrayOfInt("BetArray", new[] { 10, 20, 30 });
            if (betArray.Length == 0)
            {
                Log.Error("BetArray count == 0");
                return;
            }
            // Out-of-range indexes wrap: with 3 steps, index 3 becomes 0 and -1 becomes 2; no bet
            // is written on that pass.
            if (newIndex >= betArray.Length)
            {
                Set($"P{index}BetIndex", 0);
                return;
            }
            if (newIndex < 0)
            {
                Set($"P{index}BetIndex", betArray.Length - 1);
                return;
            }
            Set($"P{index}Bet", betArray[newIndex]);
            SetMaxBet();
        }

        void OnBalanceOffsetChanged(int i)
        {
            // Example: a real balance of 1000 and an offset of -50 give 950; a missing field
            // counts as 0.
            Set(CommonUtils.Field(i, "Balance"), GetLong(CommonUtils.Field(i, "BalanceReal"), 0L) +
                                                 GetLong(CommonUtils.Field(i, "BalanceOffset"), 0L));
        }

        public void SetMaxBet()
        {
            var newMax = 0;
            // Scans P0Bet to P9Bet, reading absent keys as 0, so bets of 5 and 20 give a maximum
            // of 20.
            for (var i = 0; i < 10; i++)
                if (newMax < Get($"P{i}Bet", 0))
                    newMax = Get($"P{i}Bet", 0);
            Set("MaxCurrentPlayerBet", newMax);
        }

        public GameModel(Dictionary<string, object> ext) : base(DictionaryHelper.UnionDictionaries(ext, _defaultFields))
        {
            EventManager.Bind("OnBetArrayChanged", OnBetArrayChanged);
            for (var i = 1; i <= GetInt("MaxPlayerCount", 8); ++i)
            {
                Set($"P{i}BetIndex", 0);
                Set($"P{i}Bet", Get("BetArray", (int[])null)[0]);
                // Copy of the loop variable so each lambda keeps its own player number.
                var _i = i;
                EventManager.Bind($"OnP{_i}BetIndexChanged", () => OnBetIndexChanged(_i));
                EventManager.Bind($"OnP{_i}BalanceOffsetChanged", () => OnBalanceOffsetChanged(_i));
            }
        }
    }
}
