/*
 * Holds one running balance offset and the local time of its last change; every change, Reset
 * included, updates that time.
 */
using System;

namespace SolreTec.Common.GameComponents.BalanceOffsetLogic
{
    public class BalanceOffsetItem
    {
        private long _balanceOffset;
        public long BalanceOffset => _balanceOffset;

        private DateTime _lastChange;
        public DateTime LastChange => _lastChange;

        public void ChangeBalance(long delta)
        {
            _balanceOffset += delta;
            _lastChange = DateTime.Now;
        }

        public void SetBalance(long value)
        {
            _balanceOffset = value;
            _lastChange = DateTime.Now;
        }

        public void Reset()
        {
            // Adding the negation brings the offset back to zero and also refreshes LastChange.
            ChangeBalance(-_balanceOffset);
        }
    }
}
