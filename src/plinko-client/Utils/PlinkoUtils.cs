/*
 * Copies the cup multipliers from received settings into the model under CupMults; null settings
 * leave the model unchanged.
 */
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Utils;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Utils;

namespace SolreTec.Plinko.Utils
{
    public static class PlinkoUtils
    {
        public static void ApplySettings(DynamicModel model, MwGamePlinkoSettings settings)
        {
            if (settings == null) return;
            model.Set("CupMults", settings.CupMults);
        }
    }
}
