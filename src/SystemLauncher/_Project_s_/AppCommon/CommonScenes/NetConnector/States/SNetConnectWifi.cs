/*
 * Collects the password for the network chosen in SelectWifi and sends the connect request. The
 * network comes from the NetSelectedWifi model key, which SelectWifi writes before switching here.
 * The password comes from WifiPassword, which is cleared on every entry. Input uses either the
 * normal text field or an on-screen keyboard; the button handlers keep ScreenKeyboardEnabled and
 * WifiPasswordEnable opposite to each other. A successful request moves to CheckWifiConnect, which
 * waits for the link to come up.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using UniRx;
using Translation = org.ElvoMex.Core.Translation;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
    public class SNetConnectWifi : SNetBaseWindow
    {
        /// <inheritdoc />
        public override string StateName => "ConnectWifi";
        public override string WindowName => "NetConnectWifi";
        
        //---------------------------------------------------------------------
        #region PUBLIC METHODS
        //---------------------------------------------------------------------

        /// <summary>
        /// Конструктор состояния.
        /// </summary>
        public SNetConnectWifi()
        {
            // Runs in addition to the base OpenWindow, which the base constructor registers first.
            AddEnter(EnterThis);
            Bind<string>("OnBtn", OnBtn);
        }

        /// <summary>
        /// Wraps the NetSelectedWifi key and reads the model each time, so it always reflects the
        /// last network clicked in SelectWifi.
        /// </summary>
        public WiFiNetwork SelectedWifi
        {
            get => Model.Get<WiFiNetwork>("NetSelectedWifi");
            set => Model.Set("NetSelectedWifi", value);
        }
        
        //---------------------------------------------------------------------
        #endregion

        //---------------------------------------------------------------------
        #region PRIVATE METHODS
        //---------------------------------------------------------------------

        private void EnterThis()
        {
	        // The text field is enabled and focused only when the on-screen keyboard is off.
	        // Entering while the keyboard is still on leaves the field disabled.
	        if (!Model.GetBool("ScreenKeyboardEnabled")) EnableInputField();
	        // Clearing the password prevents the previous network's password from being sent to a
	        // newly chosen one.
	        Model.Set("WifiPassword", "");
        }

        private void OnBtn(string btn)
        {
            switch (btn)
            {
	            case "Back":
		            Parent.Change("SelectWifi");
		            break;
	            case "Connect":
	            // Pressing Enter in the password field submits the same way as the Connect button.
	            case "EnterKey":
		            ConnectToWifi();
                    break;
	            case "ScreenKeyboard":
		            Model.Set("ScreenKeyboardEnabled", true);
		            Model.Set("WifiPasswordEnable", false);
		            break;
	            case "CloseKeys":
		            Model.Set("ScreenKeyboardEnabled", false);
		            // Closing the on-screen keyboard hands input back to the text field and
		            // refocuses it.
		            EnableInputField();
		            break;
            }
        }

        private void EnableInputField()
        {
	        Model.Set("WifiPasswordEnable", true);
	        Model.EventManager.Invoke("OnWifiPasswordSelect");
        }
        
        
        /// <summary>
        /// Connects to the wifi from list.
        /// </summary>
        public void ConnectToWifi()
        {
            Model.Set("NetLoading", true);
            // SelectedWifi must be set before this runs, since its SSID is read here. On success
            // the state changes to CheckWifiConnect; on error a translated message is shown and
            // the user stays on this screen.
            WiFiApiClient.Instance.ConnectToWiFi(new WiFiConnectRequest(SelectedWifi.SSID, Model.GetString("WifiPassword", null)))
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    Parent.Change("CheckWifiConnect");
                    Model.Set("NetLoading", false);
                }, err =>
                {
                    Model.Set("NetErrorMessage", Translation.Text.Get("app.net.error.connect_wifi"));
                    Model.Set("NetLoading", false);
                });
        }
        
        //---------------------------------------------------------------------
        #endregion
    }
}
