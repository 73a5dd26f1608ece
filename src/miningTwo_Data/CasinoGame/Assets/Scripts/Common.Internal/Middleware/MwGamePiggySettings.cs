/*
 * Carries the Piggy game's tick timing, energy rules and bonus threshold as plain integers.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public class MwGamePiggySettings
    {
        public int TickIntervalMs { get; set; }

        public int EnergyPercentLossPerTick { get; set; }

        public int EnergyGainPerHit { get; set; }

        public int MinStarsForBonusGame { get; set; }
    }
}
