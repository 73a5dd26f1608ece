/*
 * Picks the first screen of the network connector. If the connection check reports ok, in any
 * letter case, it goes to the LauncherPin scene. Any other status, or a failed request, opens
 * ConnectChoose.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;
using UniRx;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
    public class SNetInit : SNetBaseWindow
    {
        /// <inheritdoc />
        public override string StateName => "Init";
        public override string WindowName => "NetInit";
        
        
        /// <summary>
        /// Конструктор состояния.
        /// </summary>
        public SNetInit()
        {
            AddEnter(EnterThis);
        }

        private void EnterThis()
        {
	        WiFiApiClient.Instance.CheckConnection()
		        .ObserveOnMainThread()
		        .Subscribe(res =>
		        {
			        if (res.status.ToLower() == "ok")
			        {
				        SceneLogger.ChangeScene("LauncherPin");
			        }
			        else
			        {
				        Parent.Change("ConnectChoose");
			        }
		        }, err =>
		        {
			        Log.Error(err);
			        // An error is logged and then handled like a non-ok status, so the user still
			        // reaches the connection choice.
			        Parent.Change("ConnectChoose");
		        });
        }
    }
}
