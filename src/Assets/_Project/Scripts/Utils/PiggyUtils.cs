/*
 * Copies the piggy game settings into the model under fixed keys, where other code reads them by
 * name.
 */
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Utils;

using org.ElvoMex.Core.Model;

namespace SolreTec.Piggy.Utils
{
    public static class PiggyUtils
    {
        public static void ApplySettings(DynamicModel model, MwGamePiggySettings settings)
        {
            // A null settings object leaves the existing model values unchanged.
            if(settings == null)
            {
                return;
            }

            model.Set("EnergyTickInterval", settings.TickIntervalMs);
            model.Set("EnergyLoss", settings.EnergyPercentLossPerTick);
            model.Set("EnergyGain", settings.EnergyGainPerHit);
            model.Set("StarsForSpin", settings.MinStarsForBonusGame);
        }
    }
}
