using System;
using org.ElvoMex.Core.Model;

namespace SolreTec.Common.SingleGames
{
    // The player's bet choice against the game's default bet and the player's balance.
    public class PlayerContextBetControl : PlayerContext
    {
        private readonly PlayerContextCash _cash;

        public PlayerContextBetControl(int playerIndex, DynamicModel model, PlayerContextCash cash, PlayerContextInput input, bool reserved = false) : base(playerIndex, model, reserved)
        {
            _cash = cash;
        }

        // The highest bet not above the game's default bet; the bet follows the index even when the
        // index stays (the bets may have just come).
        public void SetFirstBet()
        {
            var betDefault = Model.GetInt("BetDefault");
            var index = Math.Max(0, Array.FindLastIndex(_cash.BetArray, bet => bet <= betDefault));
            if (_cash.BetIndex == index)
            {
                Model.Refresh(Field("BetIndex"));
                return;
            }

            _cash.BetIndex = index;
        }

        public void OnBetDefaultChanged()
        {
            SetFirstBet();
        }

        // Lowers a bet that the real balance does not cover to the highest one it covers (the lowest
        // when none); true when the bet was lowered.
        public bool CheckBetDegradation()
        {
            var balance = _cash.BalanceReal;
            if (_cash.Bet <= balance)
            {
                return false;
            }

            var index = Math.Max(0, Array.FindLastIndex(_cash.BetArray, bet => bet <= balance));
            if (index >= _cash.BetIndex)
            {
                return false;
            }

            _cash.BetIndex = index;
            return true;
        }
    }
}
