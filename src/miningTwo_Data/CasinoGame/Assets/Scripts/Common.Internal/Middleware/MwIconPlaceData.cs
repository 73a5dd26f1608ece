/*
 * Carries one place's win together with its client type, currency and display format string.
 */
using SolreTec.Internal.Proto.GalleNo;

namespace SolreTec.Common.Internal.Middleware
{
    public class MwIconPlaceData
    {
        public int Place { get; set; }

        public PClientType ClientType { get; set; }

        public long Win { get; set; }

        public string Currency { get; set; }

        public string Format { get; set; }
    }
}
