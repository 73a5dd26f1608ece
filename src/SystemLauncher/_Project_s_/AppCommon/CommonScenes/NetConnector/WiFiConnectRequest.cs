using System;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector
{
    /// <summary>
    /// Request to connect to a Wi-Fi network.
    /// </summary>
    [Serializable]
    public class WiFiConnectRequest
    {
        public string ssid;
        public string password;

        public WiFiConnectRequest(string ssid, string password)
        {
            this.ssid = ssid;
            this.password = password;
        }
    }
}
