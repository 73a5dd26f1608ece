/*
 * Holds the Plinko cup multipliers as an array of integers.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public class MwGamePlinkoSettings
    {
        public int[] CupMults { get; set; }
    }
}
