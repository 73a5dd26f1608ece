/*
 * Polls for device ids that the cache has no names for and asks the game client for them under the
 * given module. Each returned name is written into the cache, and then OnDeviceNamesUpdated is
 * raised on the model for listeners.
 */
using System;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools.CacheDeviceNames;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using ZalmeNo.Internal.Proto.Stellar;
using UniRx;

namespace SolreTec.Common {
    /// <summary>
    /// Обновляет имена девайсов и вызывает соответствующие события при изменениях
    /// Далее UI слушает события 
    /// </summary>
    public class DeviceNamesUpdater : SimpleBehaviourTool
    {
        private readonly DeviceNamesCache _cache;
        private bool _requesting;
        private readonly PModule _module;
        private readonly DynamicModel _model;
        private IGameClient _gameClient;

        public DeviceNamesUpdater(DeviceNamesCache cache, IGameClient gameClient, PModule module, DynamicModel model) {
            _cache = cache;
            _gameClient = gameClient;
            _module = module;
            _model = model;
            AddLoop(RequestNames, 0.5f);
        }

        private void RequestNames() {
            if (_requesting) {
                return;
            }
            var names = _cache.GetNotCachedNames();
            // When the cache returns null or an empty id list there is nothing to ask for, so no
            // request is sent.
            if (names == null || names.DeviceIds.Count == 0) {
                return;
            }

            _gameClient.Request(new MwRequest()
            {
                Module = _module,
                Names  = names,
            }).ObserveOnMainThread().Subscribe(res => {
                // The event fires once per response that has names, after all of them are stored;
                // a response without DeviceNames changes nothing.
                if (res.DeviceNames != null){
                    foreach (var name in res.DeviceNames.DeviceIds){
                        _cache.UpdateNameId(name.ClientId, name.DeviceId, name.Name);
                    }
                    _model.EventManager.Invoke("OnDeviceNamesUpdated");
                }
            }, Log.Error);
        }

    }
}
