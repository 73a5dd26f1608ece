/*
 * Finite-state-machine state for a lost client connection. On entry it shows the disconnect
 * window, mutes sound and blocks device input, and a message timer then starts a reconnect
 * request. A 0.1-second loop advances both the retry path and the timer, and a 1-second loop
 * refreshes the message text. Each failed or rejected request schedules a new timer one second
 * later, up to four retries, after which the launcher PIN scene loads. A successful response
 * either opens that PIN scene or moves the parent machine to the state the model names, "Ready" by
 * default.
 */
using System;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Path;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.SceneLoader.Helpers;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.SystemSrc;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;
using UnityEngine.SceneManagement;
using Logger = SolreTec.Common.Internal.Middleware.Logger;

namespace SolreTec
{
	public class SDisconnect : FSMState
	{
		protected int DuplicateCount => _duplicateCount;
		protected IGameClient Client => _client;
		
		private int _tryConnectMax = 4;
		private int _tryConnectCurrent = 4;
		
		public override string StateName => "Disconnect";
		
		private DynamicModel _model;
		private IGameClient _client;
		private SystemMessageTimer _timer;
		private int _duplicateCount;
		private CPath _path;

        public SDisconnect(DynamicModel model, IGameClient client)
		{
			_model = model;
			_client = client;
			AddEnter(EnterThis);
			AddExit(ExitThis);
			AddLoop(RefreshThis, 0.1f, 0.1f);
			AddLoop(SetDisconnectMessage, 1f, -1f);
		}
		        
		private void EnterThis()
        {
            _path = new CPath();
			_duplicateCount = 0;
			// The retry count starts over on each entry, allowing _tryConnectMax fresh attempts.
			_tryConnectCurrent = 0;
			
            // The first attempt waits on a timer of 5000, which RefreshThis feeds 100 per
            // 0.1-second tick.
            _timer = new("app.common.disconnect", 5000, Request);

            GlobalModelFields.DisconnectMetric = true;
            
            SetDisconnectMessage();
            GlobalModelFields.DeviceInputAvailable = false;
			GlobalModel.Set("DisconnectWindow", true);
			Model.EventManager.Invoke("OnMuteSound", true);
        }
        
		private void ExitThis()
        {
            GlobalModel.Set("DisconnectMessage", "");
            GlobalModel.Set("DisconnectWindow", false);
			Model.EventManager.Invoke("OnMuteSound", false);
        }

		protected virtual void SetDisconnectMessage()
		{
			if (GlobalModel.GetBool("BlockDevice", false))
			{
				GlobalModel.Set("DisconnectMessage", GlobalModel.GetString("BlockDeviceMessage"));
				return;
			}
			if (GlobalModel.GetBool("Maintenance", false))
			{
				GlobalModel.Set("DisconnectMessage", GlobalModel.GetString("MaintenanceMessage"));
				return;
			}
			// Block and maintenance texts come first. Otherwise, two or more duplicate-connection
			// errors in a row switch to the duplicate message.
			GlobalModel.Set("DisconnectMessage", DuplicateCount >= 2 ? Text.Get(Text.Get("app.error.duplicate")) : GlobalModel.GetString("UpdaterMessage"));
		}

		protected virtual bool ApplyResponse(MwResponse res)
		{
			// Returning false while blocked or in maintenance sends the caller into RetryRequest.
			if (GlobalModel.GetBool("Maintenance", false)) return false;
			if (GlobalModel.GetBool("BlockDevice", false)) return false;
			
			if (!string.IsNullOrEmpty(res.Pin))
			{
				SceneLogger.ChangeScene("LauncherPin");
				return true;
			}
			GlobalModelFields.DeviceInputAvailable = true;
			// Input is re-enabled before leaving. The model may supply a function that names the
			// next state.
			Parent.Change(_model.Get<Func<string>>("FuncGetSceneAfterDisconnect")?.Invoke() ?? "Ready", false);
			return true;
		}

		private void RefreshThis()
        {
            _path?.DoUpdate(0.1f);
            _timer?.RefreshTimer(100);
		}

        private void RetryRequest()
        {
	        _path.StopPath();
	        
	        if (_tryConnectCurrent >= _tryConnectMax)
	        {
		        SceneLogger.ChangeScene("LauncherPin");
		        return;
	        }
	        
	        _tryConnectCurrent++;
	        
	        _path.Wait(1)
		        .Action(() =>
		        {
			        _timer = new SystemMessageTimer("app.common.disconnect_retry", 5000, Request);
		        });
        }
        
        private void Request()
		{
			// Clearing the timer stops RefreshThis from ticking it while the request is in flight.
			_timer = null;
			GlobalModel.Set("SystemMessage", Text.Get("app.common.connecting"));
            
			_client.Request(new MwRequest())
				.ObserveOnMainThread()
				.Timeout(TimeSpan.FromSeconds(5))
				.Subscribe(res =>
				{
					_duplicateCount = 0;
					if (!ApplyResponse(res)) RetryRequest();
				}, err =>
				{
					if (err is ConnectionException e)
					{
						// Only connection errors change the counter: a duplicate result adds one
						// and any other result resets it to zero. Other errors, such as the
						// 5-second timeout, leave it unchanged.
						_duplicateCount = e.ResultConnection == PResult.DuplicateConnection ? DuplicateCount + 1 : 0;
					}

					RetryRequest();
				});
		}
    }
}
