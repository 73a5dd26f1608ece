/*
 * Builds and lays out one on-screen player panel per connected device, cloned from a hidden
 * prototype. OnPlayersDevicesChanged runs on Start, on the global "OnPlayersDevicesChanged" event
 * and from a repeating loop. It syncs panels to the device list and hides panels of players who
 * are disconnected, past the hide delay and out of balance. It then publishes the active indexes
 * and counts to the model. CheckScaleInner, called from there and every frame, shrinks the list to
 * fit its parent when the active panels are wider than it.
 */
using System.Collections.Generic;
using System.Linq;
using static org.ElvoMex.Core.Settings;
using SolreTec.Common.Device;
using SolreTec.Piggy.Base;
using SolreTec.SingleGameCommon.Players;
using UnityEngine;

namespace SolreTec.Piggy.Players
{
    public class PiggyPlayerList : MonoBehaviourTool2D
    {
        /// <summary>
        /// Shown only when no player panel is active.
        /// </summary>
        [SerializeField] private GameObject _disconnectedAllDevices;
        [SerializeField] private PlayerMain _proto;

        /// <summary>
        /// Seconds since a player's last connection before a disconnected panel with no balance is
        /// hidden.
        /// </summary>
        [SerializeField] private float _hideTimeSec = 10;

        // Cache for performance optimization
        private List<APlayerDevice> _playerDevices = new (8);
        /// <summary>
        /// Panels only grow: one is instantiated for each extra device, and none are destroyed when
        /// fewer devices remain.
        /// </summary>
        private readonly List<PlayerMain> _players = new();
        private List<PlayerMain> _activePlayerDevices = new();
        /// <summary>
        /// Player indexes currently shown; this same list object is published under
        /// "ActivePlayerIndexes" in StartThis and is changed in place afterwards.
        /// </summary>
        private List<int> _activePlayers = new();
        /// <summary>
        /// Set by SetActivePlayer when _activePlayers gains or loses an index, and cleared once the
        /// model has been refreshed.
        /// </summary>
        private bool _activePlayersListChanged;
        /// <summary>
        /// Unscaled width of one panel, used to decide whether the active panels fit inside their
        /// parent.
        /// </summary>
        private const float PLAYER_WIDTH = 384;
        /// <summary>
        /// Last inputs to CheckScaleInner, kept so the per-frame call does nothing unless the width
        /// or the count changed.
        /// </summary>
        private int _lastActiveDevicesCount;
        private float _lastParentWidth;
        private RectTransform _container;

        public PiggyPlayerList()
        {
            AddAwake(AwakeThis);
            AddStart(StartThis);
            AddUpdate(UpdateThis);
            AddDestroy(DestroyThis);
            AddLoop(OnPlayersDevicesChanged, 0.5f, 0.2f);
        }

        protected void AwakeThis()
        {
            // The prototype stays hidden; only its clones are shown.
            _proto.gameObject.SetActive(false);
            _container = GetComponent<RectTransform>();
        }

        protected void StartThis()
        {
            Model.Set("ActivePlayerIndexes", _activePlayers);
            GlobalModel.EventManager.Bind("OnPlayersDevicesChanged", OnPlayersDevicesChanged);
            OnPlayersDevicesChanged();
        }

        protected void DestroyThis()
        {
            GlobalModel.EventManager.UnBind("OnPlayersDevicesChanged", OnPlayersDevicesChanged);
        }

        public void OnPlayersDevicesChanged()
        {
            _playerDevices.Clear();
            // At most MaxPlayerCount devices (default 8) are taken, in list order.
            var devices = GlobalModel.Get("PlayersDevices", new List<APlayerDevice>())
                .Take(Model.Get("MaxPlayerCount", 8));
            _playerDevices.AddRange(devices);
            while (_players.Count < _playerDevices.Count) // Create players for each device
            {
                var plr = Instantiate(_proto, transform, false);
                plr.gameObject.SetActive(true);
                _players.Add(plr);
            }

            // PlayersCount is the number of created panels, not the number of connected devices,
            // and both models are written only when it differs.
            if (GlobalModel.GetInt("PlayersCount") != _players.Count)
            {
                Model.Set("PlayersCount", _players.Count); // Update players count for current application model
                GlobalModel.Set("PlayersCount", _players.Count); // Update player count for global model
            }

            // Setup player parameters
            for (var i = 0; i < _playerDevices.Count; i++)
                _players[i].UpdateDeviceData(_playerDevices[i].PlayerIndex, _playerDevices[i]);

            var firstActiveDeviceIndex = -1;
            // Make player device active / inactive
            for (var i = 0; i < _playerDevices.Count; i++)
            {
                var pm = GetDisconnectComponent(_players[i].Index);
                var balance = Model.GetLong($"P{_players[i].Index}Balance");
                // With no disconnect component, LastConnectTime falls back to default(DateTime),
                // so the elapsed time is huge; the panel still stays visible because
                // DisconnectVisible is then not true.
                var hideTimeElapsed = (System.DateTime.Now - (pm?.LastConnectTime ?? default)).TotalSeconds >= _hideTimeSec;
                // Example: disconnect shown, last connect 12 s ago with _hideTimeSec 10 and
                // balance 0 gives hidden; the same with balance 50 keeps the panel visible.
                if (pm?.DisconnectVisible == true && hideTimeElapsed && balance <= 0)
                {
                    SetActivePlayer(_players[i], false);
                }
                else
                {
                    SetActivePlayer(_players[i], true);
                    if (firstActiveDeviceIndex < 0)
                        firstActiveDeviceIndex = i;
                }
            }

            if (_activePlayersListChanged)
            {
                Model.Refresh("ActivePlayerIndexes");
                Model.Set("PlayersCountActive", _activePlayers.Count);
                _activePlayersListChanged = false;
            }

            _activePlayerDevices.Clear();
            // Collected from all panels by visibility; the order here sets each panel's border
            // position.
            _activePlayerDevices.AddRange(_players.Where(p => p.gameObject.activeSelf));

            // Setup borders
            for (var i = 0; i < _activePlayerDevices.Count; i++)
                _activePlayerDevices[i].SetBorderSettings(_activePlayerDevices.Count, i, _container.rect.width);

            _disconnectedAllDevices.SetActive(_activePlayerDevices.Count == 0);
            CheckScaleInner(_activePlayers.Count);
        }

        private SolreTec.SingleGameCommon.Players.PlayerDisconnectMessage GetDisconnectComponent(int index)
        {
            return Model.Get<SolreTec.SingleGameCommon.Players.PlayerDisconnectMessage>(CommonUtils.Field(index, "PlayerComponentDisconnect"),null);
        }

        /// <summary>
        /// Shows or hides the panel and keeps _activePlayers in step, flagging only real additions
        /// or removals so the model is refreshed only when needed.
        /// </summary>
        private void SetActivePlayer(PlayerMain player, bool active)
        {
            player.gameObject.SetActive(active);
            var isInList = _activePlayers.Contains(player.Index);
            if (active && !isInList)
            {
                _activePlayers.Add(player.Index);
                _activePlayersListChanged = true;
            }
            else if (!active & isInList)
            {
                _activePlayers.Remove(player.Index);
                _activePlayersListChanged = true;
            }
        }


        private void CheckScaleInner(int activeDevicesCount)
        {
            // Assumes the parent has a RectTransform.
            var parentWidth = (transform.parent as RectTransform).rect.width;
            if (parentWidth == _lastParentWidth && activeDevicesCount == _lastActiveDevicesCount)
            {
                return;
            }
            _lastParentWidth = parentWidth;
            _lastActiveDevicesCount = activeDevicesCount;
            
            // Example: parent 960 wide with 3 active panels gives 1152 > 960, so sizeDelta.x
            // becomes 192 and the scale 960/1152 ≈ 0.833; with 2 panels, 768 fits and the scale
            // resets to 1.
            var fullPlayerListWidth = activeDevicesCount * PLAYER_WIDTH;
            if (fullPlayerListWidth <= parentWidth)
            {
                transform.localScale = Vector3.one;
                Model.Set("PlayerListScale", 1f);
                RectTransform.sizeDelta = new Vector2(0, RectTransform.sizeDelta.y);
                return;
            }
            var normalizedAddWidth = fullPlayerListWidth - parentWidth;
            // The rect is widened by the overflow in unscaled units before the whole list is
            // scaled down.
            RectTransform.sizeDelta = new Vector2(normalizedAddWidth, RectTransform.sizeDelta.y);
            
            var playerListScale = parentWidth / fullPlayerListWidth;
            RectTransform.localScale = new Vector3(playerListScale, playerListScale, playerListScale);
            Model.Set("PlayerListScale", playerListScale);
        }

        protected void UpdateThis()
        {
            // Runs every frame, but CheckScaleInner returns early unless the parent width or the
            // active count changed.
            CheckScaleInner(_activePlayers.Count);
        }
    }
}
