using static org.ElvoMex.Core.Settings;

namespace SolreTec.Common.SystemSrc
{
    // The maker's settings for this client, kept in the global model (On{StellarConfigData}Changed).
    public class StellarConfig
    {
        public static StellarConfig Instance { get; } = new StellarConfig();

        public StellarConfigData StellarConfigData => GlobalModel.Get<StellarConfigData>("StellarConfigData", null);
    }

    public class StellarConfigData
    {
        public bool DisableLogoFlag { get; set; }
    }
}
