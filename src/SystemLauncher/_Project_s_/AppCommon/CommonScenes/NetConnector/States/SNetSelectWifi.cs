/*
 * Shows the scanned network list and handles picks from it. Pressing a WifiItem raises OnClickWifi
 * with its network. The handler stores that network, builds the translated password prompt with
 * its SSID, and switches to ConnectWifi. Refresh rescans and replaces WifiList, sorted strongest
 * first as in ConnectChoose, without changing state.
 */
using System;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools.Lists;
using UniRx;
using Translation = org.ElvoMex.Core.Translation;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
    /// <summary>
    /// Состояние выбора WiFi-сети.
    /// </summary>
    public class SNetSelectWifi : SNetBaseWindow
    {
        /// <inheritdoc />
        public override string StateName => "SelectWifi";
        
        public override string WindowName => "NetSelectWifi";
        
        //---------------------------------------------------------------------
        /// <summary>
        /// Конструктор состояния.
        /// </summary>
        public SNetSelectWifi()
        {
            Bind<WiFiNetwork>("OnClickWifi", OnClickWifi);
            Bind<string>("OnBtn", OnBtn);
        }
        
        private void OnBtn(string btn)
        {
            switch (btn)
            {
                case "Back":
                    Parent.Change("ConnectChoose");
                    break;
                case "Refresh":
                    RefreshWiFiList();
                    break;
            }
        }
        
        private void OnClickWifi(WiFiNetwork wiFiNetwork)
        {
            // Set before the state change, because ConnectToWifi in the next state reads this key
            // for the SSID.
            Model.Set("NetSelectedWifi", wiFiNetwork);
            // The prompt text is built here from the translation key with the SSID as its
            // argument, so ConnectWifi only has to display it.
            Model.Set("WifiSelectedName", Translation.Text.Get("app.net.enter_password", wiFiNetwork.SSID));
            Parent.Change("ConnectWifi");
        }

        public void RefreshWiFiList()
        {
            Model.Set("NetLoading", true);
            WiFiApiClient.Instance.ScanWiFiNetworks()
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    Model.Set("WifiList", res.OrderByDescending(r => r.SignalStrength).ToList());
                    Model.Set("NetLoading", false);
                    
                }, err =>
                {
                    Log.Error(err);
                    // On a failed rescan the previous WifiList stays in the model, since it is
                    // only overwritten on success.
                    Model.Set("NetErrorMessage", err.Message);
                    Model.Set("NetLoading", false);
                });
        }
    }
}
