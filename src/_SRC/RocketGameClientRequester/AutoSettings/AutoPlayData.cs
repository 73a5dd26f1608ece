/*
 * Holds auto-play limits alongside running totals of rounds, bets, wins and the largest single
 * win. Each Add method updates one total and reports whether any limit is now reached.
 */
namespace SolreTec.RocketGame.AutoSettings
{
    [System.Serializable]
    public class AutoPlayData
    {
        public int DurationRounds { get; set; } = 0;

        public long StopIfDecrease { get; set; } = 0;

        public long StopIfIncrease { get; set; } = 0;

        public long StopIfSingleWin { get; set; } = 0;

        public int AutoGrabRate { get; set; } = 0;

        public bool AutoGrabEnabled => AutoGrabRate > 100;

        private long _sumBet;

        private long _sumWin;

        private long _maxWin;

        private int _rounds;

        public int Rounds => _rounds;

        public bool AddRound(int rounds)
        {
            _rounds += rounds;

            return IsComplete();
        }

        public bool AddBet(long bet)
        {
            _sumBet += bet;

            return IsComplete();
        }

        /// <summary>
        /// _maxWin starts at 0, so only positive wins are ever recorded as the maximum.
        /// </summary>
        public bool AddWin(long win)
        {
            _sumWin += win;

            if (win > _maxWin)
            {
                _maxWin = win;
            }

            return IsComplete();
        }

        /// <summary>
        /// The round limit is checked first and cannot be switched off, so a DurationRounds of 0
        /// completes at once. Money limits set to 0 are off. For example, with StopIfDecrease 500,
        /// bets of 1000 and wins of 400 make a net loss of 600, which meets the limit.
        /// </summary>
        public bool IsComplete()
        {
            if (_rounds >= DurationRounds)
            {
                return true;
            }

            if (StopIfDecrease != 0 && _sumBet > _sumWin && ((_sumBet - _sumWin) >= StopIfDecrease))
            {
                return true;
            }

            if (StopIfIncrease != 0 && _sumWin > _sumBet && ((_sumWin - _sumBet) >= StopIfIncrease))
            {
                return true;
            }

            if (StopIfSingleWin != 0 && _maxWin >= StopIfSingleWin)
            {
                return true;
            }

            return false;
        }
    }
}
