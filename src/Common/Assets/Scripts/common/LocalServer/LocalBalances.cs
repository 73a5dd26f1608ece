/*
 * Keeps the balances of a local server per place in a GameDataHoldRuntime.
 */
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.LocalServer
{
    public class LocalBalances
    {
        // Places 1..8 (the players' default MaxPlayerCount) start with 1 000.00 FUN each.
        private const uint PlaceCount = 8;
        private const ulong StartValue = 100000;
        private const string Currency = "FUN";

        public readonly GameDataHoldRuntime<uint, PBalance> Balances = new GameDataHoldRuntime<uint, PBalance>();

        public LocalBalances()
        {
            for (uint place = 1; place <= PlaceCount; place++)
            {
                Balances.SaveData(place, new PBalance { Place = place, Value = StartValue, Currency = Currency });
            }
        }

        public void ChangeBalance(uint place, long value)
        {
            // PBalance is a reference type, so changing Value on the loaded object updates the
            // stored entry.
            var balance = Balances.LoadData(place);
            // The change is done in signed arithmetic and cast back. Example: 100000 + (-2500) =
            // 97500.
            balance.Value = (ulong)((long)balance.Value + value);
        }
    }
}
