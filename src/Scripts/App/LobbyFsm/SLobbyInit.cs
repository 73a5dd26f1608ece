/*
 * Lobby start-up state that keeps input off and the loading window up until two conditions hold:
 * the first request to the game client has answered, and the one-shot InitAvailable step has run.
 * GetFirstInfo sends the request, and InitComplete polls both flags before handing over to the
 * "Ready" state.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools.Services;
using UniRx;

namespace SolreTec.Lobby.LobbyFsm
{
    public class SLobbyInit : ASLobbyBase
    {
        public override string StateName { get { return "Init"; } }

        public SLobbyInit()
        {
            AddEnter(EnterThis);
            AddOne(InitAvailable, 2.5f);
            AddLoop(GetFirstInfo, 0.5f, 0.1f);
            AddLoop(InitComplete, 0.1f);
        }

        private void EnterThis()
        {
            _isRequesting = false;
            GlobalModelFields.DeviceInputAvailable = false;
            GlobalModelFields.Windows.LoadingWindow = true;
        }

        /// <summary>
        /// Left empty so the base loop does not switch scenes during start-up; the check runs in
        /// the request callback instead.
        /// </summary>
        protected override void CheckSystemMsg()
        {
        }

        private void GetFirstInfo()
        {
            // Waits while a request is in flight or the client is missing; after success
            // _isRequesting stays true, so one request goes out per entry.
            if (_isRequesting || GlobalModelFields.Services.GameClientService.GameClient == null) return;

            _isRequesting = true;
            GlobalModelFields.Services.GameClientService.GameClient
                .Request(new MwRequest
                {
                    InternalData = GlobalModelFields.Internal.CurrentInternalData,
                    PlayersCount = GlobalModelFields.PlayersCount
                }).ObserveOnMainThread()
                .Subscribe(res =>
                {
                    // If a scene change starts, the request is not marked complete and the state
                    // does not move to Ready.
                    if (!CheckNeedChangeScene())
                        _isRequestComplete = true;
                }, err =>
                {
                    _isRequesting = false;
                    Log.Error(err);
                });
        }

        private void InitAvailable()
        {
            _isInitAvailable = true;
        }

        private void InitComplete()
        {
            if (!_isRequestComplete || !_isInitAvailable) return;
            
            GlobalModelFields.DeviceInputAvailable = true;
            GlobalModelFields.Windows.LoadingWindow = false;
            Parent.Change("Ready");
        }

        private bool _isRequesting;
        private bool _isRequestComplete;
        private bool _isInitAvailable;
    }
}
