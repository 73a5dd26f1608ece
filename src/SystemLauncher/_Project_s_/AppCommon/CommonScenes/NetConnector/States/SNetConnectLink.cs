/*
 * Waits for a wired connection. CheckConnect, registered through AddLoop, asks the Wi-Fi API
 * client for the connection status. A status of ok, in any letter case, hands off to the
 * LauncherPin scene. A failed request shows the translated link error, and Back returns to
 * ConnectChoose.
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
    public class SNetConnectLink : SNetBaseWindow
    {
        /// <inheritdoc />
        public override string StateName => "ConnectLink";
        public override string WindowName => "NetConnectLink";
        
        //---------------------------------------------------------------------
        /// <summary>
        /// Конструктор состояния.
        /// </summary>
        public SNetConnectLink()
        {
            AddLoop(CheckConnect, 1.0f, -1);
            Bind<string>("OnBtn", OnBtn);
        }
        
        /// <summary>
        /// Checks the network connection.
        /// </summary>
        private void CheckConnect()
        {
            WiFiApiClient.Instance.CheckConnection()
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    // Any status other than ok is ignored, so the user stays here until a later
                    // check succeeds or they press Back.
                    if (res.status.ToLower() == "ok")
                    {
                        SceneLogger.ChangeScene("LauncherPin");
                    }
                }, err =>
                {
                    Log.Error(err);
                    // Uses the link-specific error key, unlike the Wi-Fi check state, which
                    // reports connect_wifi.
                    Model.Set("NetErrorMessage", Translation.Text.Get("app.net.error.connect_link"));
                });
        }
        
        private void OnBtn(string btn)
        {
            switch (btn)
            {
                case "Back":
                    Parent.Change("ConnectChoose");
                    break;
            }
        }
    }
}
