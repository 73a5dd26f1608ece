/*
 * Middleware form of one Piggy bet at a place. MiddlewareConverter sets Place, Bet, Win and
 * TotalWin, with the last two taken from the same proto value. Status, bonus, event, energy and
 * star fields stay at their defaults.
 */
using System.Collections.Generic;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwPiggyBetPlace
    {
        public int Place { get; set; }

        public MwPiggyBetStatus Status { get; set; }

        public long Bet { get; set; }

        public long Win { get; set; }

        public long BonusWin { get; set; }

        public long BonusMultiplier { get; set; }

        public long TotalWin { get; set; }

        public string Event { get; set; }

        public int EnergyPercent { get; set; }

        public Dictionary<int, int> StarsCountPerBet { get; set; }
    }
}
