using System;
using System.Collections.Generic;
using org.ElvoMex.Internal.Http;
using org.ElvoMex.Tools;
using UniRx;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector
{
    /// <summary>
    /// Client of the device's local Wi-Fi service (HTTP, JSON).
    /// </summary>
    public class WiFiApiClient
    {
        private const string BaseUrl = "http://127.0.0.1:8079/wifi/";

        private static WiFiApiClient _instance;
        public static WiFiApiClient Instance => _instance ??= new WiFiApiClient();

        private readonly RestApiService _restApiService = new RestApiService(BaseUrl,
            new Dictionary<string, string> { { "Content-Type", "application/json" } });

        /// <summary>
        /// Network state of the device: status "ok" when it is online.
        /// </summary>
        public IObservable<WiFiApiResponse> CheckConnection()
        {
            return _restApiService.Get<WiFiApiResponse>("connection");
        }

        public IObservable<List<WiFiNetwork>> ScanWiFiNetworks()
        {
            // The list comes as JsonUtilityPro writes it: {"Value":[...]}.
            return _restApiService.Get("networks").Select(JsonUtilityPro.Deserialize<List<WiFiNetwork>>);
        }

        public IObservable<WiFiApiResponse> ConnectToWiFi(WiFiConnectRequest request)
        {
            return _restApiService.Post<WiFiApiResponse>("connect", JsonUtilityPro.Serialize(request));
        }
    }

    [Serializable]
    public class WiFiApiResponse
    {
        public string status;
    }
}
