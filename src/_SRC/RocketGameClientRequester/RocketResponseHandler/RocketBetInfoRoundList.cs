using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core.Games.Common;

namespace SolreTec.RocketGame._SRC.RocketInternal
{
    // The players' bets of one round, kept across the server's bet lists: a line keeps the time it
    // first came and gets its win time when it first wins; a new round starts a new list.
    public class RocketBetInfoRoundList
    {
        private readonly List<RoundBetInfo> _bets = new List<RoundBetInfo>();
        private long _roundId;

        public List<RoundBetInfo> UpdateList(long roundId, List<RoundBetInfo> bets)
        {
            if (roundId != _roundId)
            {
                _roundId = roundId;
                _bets.Clear();
            }

            _bets.RemoveAll(saved => bets.All(b => b.Place != saved.Place));
            foreach (var bet in bets)
            {
                var saved = _bets.FirstOrDefault(b => b.Place == bet.Place);
                if (saved == null)
                {
                    saved = bet;
                    _bets.Add(saved);
                }

                saved.Bet = bet.Bet;
                if (bet.Win > 0 && saved.TimeWin == 0)
                {
                    saved.TimeWin = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                }

                saved.Win = bet.Win;
            }

            return new List<RoundBetInfo>(_bets);
        }
    }
}
