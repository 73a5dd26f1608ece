/*
 * Waits after a Wi-Fi connect request and decides when the network is up. CheckConnect is
 * registered through AddLoop and asks the Wi-Fi API client for the connection status. A status of
 * ok, in any letter case, hands off to the LauncherPin scene. A failed request shows the
 * translated Wi-Fi error and leaves the state unchanged. The Back button returns to the
 * ConnectWifi password screen.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;
using UniRx;
using UnityEngine;
using Translation = org.ElvoMex.Core.Translation;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
    public class SNetCheckWifiConnect : SNetBaseWindow
    {
        /// <inheritdoc />
        public override string StateName => "CheckWifiConnect";
        public override string WindowName => "NetCheckWifiConnect";
        
        //---------------------------------------------------------------------
        /// <summary>
        /// Конструктор состояния.
        /// </summary>
        public SNetCheckWifiConnect()
        {
            AddLoop(CheckConnect, 1.0f, -1);
            Bind<string>("OnBtn", OnBtn);
        }
        
        /// <summary>
        /// Checks the network connection.
        /// </summary>
        private void CheckConnect()
        {
            // ObserveOnMainThread moves both callbacks onto Unity's main thread, because they
            // touch Model and change scenes.
            WiFiApiClient.Instance.CheckConnection()
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    // ToLower lets OK and Ok match too. Any other status does nothing here, so the
                    // user stays on this screen until a later check reports ok or they press Back.
                    if (res.status.ToLower() == "ok")
                    {
                        SceneLogger.ChangeScene("LauncherPin");
                    }
                }, err =>
                {
                    Log.Error(err);
                    Model.Set("NetErrorMessage", Translation.Text.Get("app.net.error.connect_wifi"));
                });
        }
        
        private void OnBtn(string btn)
        {
            switch (btn)
            {
                case "Back":
                    Parent.Change("ConnectWifi");
                    break;
            }
        }
    }
}
