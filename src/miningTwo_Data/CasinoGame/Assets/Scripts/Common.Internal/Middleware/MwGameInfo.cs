/*
 * Holds game settings for the middleware layer. MiddlewareConverter fills only AvailableBets,
 * ValueFormat and Language, from a Piggy answer. The other fields keep their defaults, such as
 * DefaultBet 0 and null lists.
 */
using System.Collections.Generic;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwGameInfo
    {
        public int[] AvailableBets { get; set; }

        public int DefaultBet { get; set; }

        public string ValueFormat { get; set; }

        public List<string> Messages { get; set; }

        public string StateName { get; set; }

        public string Language { get; set; }

        public string LogoUrl { get; set; }

        public bool DisableLogo { get; set; }

        public bool ShowDisclaimer { get; set; }

        public string BannerUrl { get; set; }

        public long Referrer { get; set; }

        public List<PClientFlag> Flags { get; set; }

        public bool IsLightBlockHomePlay { get; set; }

        public bool IsHardBlockHomePlay { get; set; }

        public MwGameSkin Skin { get; set; }
    }
}
