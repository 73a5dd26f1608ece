/*
 * On start the scene turns device input off, shows the disconnect message and creates a game
 * client of its own. After that, a loop sends an empty request every 5 seconds unless one is still
 * pending. A reply resets the duplicate count and goes to the subclass. A failure recomputes the
 * count and the message.
 */
using System;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace SolreTec.Common.SystemSrc.CommonScenes
{
    // Disconnect scene: asks the server every 5 s until a subclass accepts an answer and leaves the scene.
    public abstract class ADisconnectMain : ACommonSceneMain
    {
        private IGameClient _client;
        private bool _isRequesting;
        private int _duplicateCount;

        protected ADisconnectMain()
        {
            AddStart(StartThis);
            AddLoop(Request, 5);
        }

        private void StartThis()
        {
            GlobalModelFields.DeviceInputAvailable = false;
            SetDisconnectMessage();
            _client = GlobalModelFields.Services.GameClientService.CreateGameClient(true, Model, new ResponseHandler(Model), new MiddlewareConverter());
        }

        protected virtual void SetDisconnectMessage()
        {
            // The duplicate text appears only after two duplicate-connection failures in a row;
            // otherwise the updater's message is shown.
            GlobalModel.Set("DisconnectMessage", _duplicateCount >= 2 ? Text.Get("app.error.duplicate") : GlobalModel.GetString("UpdaterMessage"));
        }

        // True when the answer is accepted and the subclass has left the scene; false keeps polling.
        protected abstract bool ApplyResponse(MwResponse res);

        private void Request()
        {
            // _isRequesting keeps a slow request from overlapping the next tick; the 5 s timeout
            // below makes sure it is cleared.
            if (_isRequesting || _client == null)
            {
                return;
            }

            _isRequesting = true;
            GlobalModel.Set("SystemMessage", Text.Get("app.common.connecting"));
            _client.Request(new MwRequest())
                .Timeout(TimeSpan.FromSeconds(5))
                .ObserveOnMainThread()
                .Subscribe(res =>
                {
                    _isRequesting = false;
                    _duplicateCount = 0;
                    // The result is discarded here, so the loop keeps sending either way.
                    ApplyResponse(res);
                }, err =>
                {
                    _isRequesting = false;
                    // Example: two DuplicateConnection failures in a row set the count to 1, then
                    // 2. Any other error sets it to 0, as a reply does.
                    _duplicateCount = err is ConnectionException e && e.ResultConnection == PResult.DuplicateConnection ? _duplicateCount + 1 : 0;
                    SetDisconnectMessage();
                });
        }
    }
}
