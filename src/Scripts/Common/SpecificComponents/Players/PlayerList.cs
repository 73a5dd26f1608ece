/*
 * Builds and maintains one player panel per connected device, up to a maximum count, and decides
 * which panels stay visible. OnPlayersDevicesChanged runs on a loop and on the global
 * "OnPlayersDevicesChanged" event. It grows the panel list and feeds each panel its device. It
 * then shows or hides panels by disconnect state and balance, publishes active player indexes and
 * counts to the model, and updates borders and the all-disconnected overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using SolreTec.Common.Device;
using UnityEngine;

namespace SolreTec.SingleGameCommon.Players
{
    public class PlayerList : MonoBehaviourTool
    {
        [SerializeField] private GameObject _disconnectedAllDevices;
        [SerializeField] private APlayerMainBase _proto;
        /// <summary>
        /// Seconds a disconnected player without balance stays visible after its last connection.
        /// </summary>
        [SerializeField] private float _hideTimeSec = 10f;

        private bool _activePlayersListChanged;
        private readonly List<APlayerMainBase> _players = new List<APlayerMainBase>();
        /// <summary>
        /// This list instance is published as "ActivePlayerIndexes", so changes show through the
        /// model and are signalled with Refresh.
        /// </summary>
        private List<int> _activePlayers = new List<int>();
        private RectTransform _container;

        public PlayerList()
        {
            AddAwake(AwakeThis);
            AddStart(StartThis);
            AddDestroy(OnDestroyThis);
            AddLoop(OnPlayersDevicesChanged, 0.5f, 0.2f);
        }

        protected void AwakeThis()
        {
            // Hides the template so only clones shown by OnPlayersDevicesChanged appear.
            _proto.gameObject.SetActive(false);
            _container = GetComponent<RectTransform>();
        }

        protected void StartThis()
        {
            Settings.GlobalModel.EventManager.Bind("OnPlayersDevicesChanged", OnPlayersDevicesChanged);
            Model.Set("ActivePlayerIndexes", _activePlayers);
        }

        protected void OnDestroyThis()
        {
            Settings.GlobalModel.EventManager.UnBind("OnPlayersDevicesChanged", OnPlayersDevicesChanged);
        }

        public virtual void OnPlayersDevicesChanged()
        {
            // Caps devices at "MaxPlayerCount", default 8; panel i always serves device i.
            List<APlayerDevice> currentDevices =
                Settings.GlobalModel.Get<List<APlayerDevice>>("PlayersDevices", new List<APlayerDevice>())
                .Take(Model.Get("MaxPlayerCount", 8))
                .ToList();

            // Panels are only added, never removed, when devices drop.
            while (_players.Count < currentDevices.Count)
            {
                var process = CreatePlayer();
                process.gameObject.SetActive(true);
                _players.Add(process);
            }

            // Counts created panels, not connected devices.
            Settings.Model.Set("PlayersCount", _players.Count);
            if (GlobalModelFields.PlayersCount != _players.Count)
            {
                GlobalModelFields.PlayersCount = _players.Count;
            }

            for (int i = 0; i < currentDevices.Count; i++)
            {
                _players[i].UpdateDeviceData(currentDevices[i].PlayerIndex, currentDevices[i]);
            }
            
            int selectedPlayerIndex = -1; // índice do primeiro jogador ativo

            for (int i = 0; i < currentDevices.Count; i++)
            {
                // A panel shows while its disconnect message is not visible or missing, or while
                // the player has a positive balance.
                if (GetDisconnectComponent(_players[i].Index)?.DisconnectVisible != true || PlayerHaveBalance(_players[i].Index))
                {
                    SetActivePlayer(_players[i], true);
                    if (selectedPlayerIndex < 0)
                        selectedPlayerIndex = i;
                }
                else
                {
                    TimeSpan INTERNET_CONNECTION_INTERVAL = TimeSpan.FromSeconds(_hideTimeSec);
                    // Example: with the 10-second default, a disconnected player with no balance
                    // who last connected 4 seconds ago stays visible; at 10 seconds or more the
                    // panel is hidden.
                    if ((DateTime.Now - (GetDisconnectComponent(_players[i].Index)?.LastConnectTime)) >= INTERNET_CONNECTION_INTERVAL)
                    {
                        SetActivePlayer(_players[i], false);
                    }
                    if (_players[i].gameObject.activeSelf && selectedPlayerIndex < 0)
                        selectedPlayerIndex = i;
                }
            }
            
            if(_activePlayersListChanged)
            {
                Model.Refresh("ActivePlayerIndexes");
                Model.Set("PlayersCountActive", _activePlayers.Count);
            }

            var playerActive = _players
                .Where(p => p.gameObject.activeSelf)
                .ToList();
            if (_container != null)
            {
                for (int i = 0; i < playerActive.Count; i++)
                {
                    // Border layout uses each panel's position among visible panels only.
                    playerActive[i].SetBorderSettings(playerActive.Count, i, _container.rect.width);
                }
            }


            if (_disconnectedAllDevices != null)
            {
                // The overlay shows only when no panel is visible.
                _disconnectedAllDevices.SetActive(playerActive.Count == 0);
            }
        }

        protected virtual bool PlayerHaveBalance(int index)
        {
            // Reads, for example, "P2BalanceReal" for index 2.
            return Settings.Model.GetLong(string.Format("P{0}BalanceReal", index)) > 0;
        }

        protected virtual APlayerMainBase CreatePlayer()
        {
            // Clones the template under this transform, keeping its local layout.
            return Instantiate(_proto, transform, false) as APlayerMainBase;
        }

        protected virtual void SetActivePlayer(APlayerMainBase player, bool active)
        {
            player.gameObject.SetActive(active);
            if (active)
            {
                // Checks membership to keep indexes unique, and flags a change only when the list
                // really changes.
                if (_activePlayers.Contains(player.Index) == false)
                {
                    AddActivePlayer(player);
                    _activePlayersListChanged = true;
                }
            }
            else
            {
                if (_activePlayers.Contains(player.Index))
                {
                    RemoveActivePlayer(player);
                    _activePlayersListChanged = true;
                }
            }
        }

        protected virtual void AddActivePlayer(APlayerMainBase player)
        {
            _activePlayers.Add(player.Index);
        }

        protected virtual void RemoveActivePlayer(APlayerMainBase player)
        {
            _activePlayers.Remove(player.Index);
        }

        protected virtual PlayerDisconnectMessage GetDisconnectComponent(int index)
        {
            // Reads the object that PlayerDisconnect.Bind stores for this index.
            return Model.Get<PlayerDisconnectMessage>(CommonUtils.Field(index, "PlayerComponentDisconnect"));
        }
    }
}
