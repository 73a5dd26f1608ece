/*
 * Plinko bet record with settable fields: place, Bet, Kf, TotalKf, TotalWin, cup index and an
 * array of event strings.
 */
namespace SolreTec.Common.Internal.Middleware
{
    public class MwPlinkoBet
    {
        public int Place { get; set; }

        public long Bet { get; set; }

        public long Kf { get; set; }

        public long TotalKf { get; set; }

        public long TotalWin { get; set; }

        public int CupIndex { get; set; }

        public string[] Events { get; set; }
    }
}
