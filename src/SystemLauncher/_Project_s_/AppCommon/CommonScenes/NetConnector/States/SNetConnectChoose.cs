/*
 * Lets the user pick a wired or a Wi-Fi connection. Link goes straight to ConnectLink. Wifi first
 * scans for networks and moves to SelectWifi only once the scan succeeds. The result is published
 * under WifiList with the strongest signal first, and both the WifiList component and SelectWifi
 * read it. NetLoading is set before the request and cleared on both success and failure, so the UI
 * can show progress.
 */
using System;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using UniRx;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
    /// <summary>
    /// Состояние выбора типа подключения к сети.
    /// </summary>
    public class SNetConnectChoose : SNetBaseWindow
    {
        /// <inheritdoc />
        public override string StateName => "ConnectChoose";
        public override string WindowName => "NetConnectChoose";
        
        /// <summary>
        /// Конструктор состояния.
        /// </summary>
        public SNetConnectChoose()
        {
            Bind<string>("OnBtn", OnBtn);
        }

        private void OnBtn(string btn)
        {
            switch (btn)
            {
                case "Link":
                    Parent.Change("ConnectLink");
                    break;
                case "Wifi":
                    GetWiFiListAndNextState();
                    break;
            }
        }
        
        /// <summary>
        /// Fetches the list of WiFi networks from the server and navigates to SelectWifi page.
        /// </summary>
        public void GetWiFiListAndNextState()
        {
            Model.Set("NetLoading", true);
            WiFiApiClient.Instance.ScanWiFiNetworks()
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    // Sorting happens before the list is stored, so the first entry has the
                    // highest SignalStrength. ToList materialises the order so later reads don't
                    // re-run the query.
                    Model.Set("WifiList", res.OrderByDescending(r => r.SignalStrength).ToList());
                    Model.Set("NetLoading", false);
                    Parent.Change("SelectWifi");
                    
                }, err =>
                {
                    Log.Error(err);
                    // On failure the raw exception message is shown and the state does not change,
                    // so the user can press Wifi again.
                    Model.Set("NetErrorMessage", err.Message);
                    Model.Set("NetLoading", false);
                });
        }
    }
}
