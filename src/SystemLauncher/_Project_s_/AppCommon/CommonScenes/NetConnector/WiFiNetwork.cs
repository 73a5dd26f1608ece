using System;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector
{
    /// <summary>
    /// Wi-Fi network found by the Wi-Fi service.
    /// </summary>
    [Serializable]
    public class WiFiNetwork
    {
        public string SSID;
        public int SignalStrength;
    }
}
