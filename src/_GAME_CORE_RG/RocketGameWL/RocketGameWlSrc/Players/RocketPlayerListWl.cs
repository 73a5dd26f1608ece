/*
 * Lays out a horizontal row of rocket player panels inside this RectTransform. The number of
 * active panels follows the model's ActivePlayerIndexes count, limited by how many panels fit the
 * container width. Panels are cloned from a hidden prototype and kept in a pool, so AddPlayer can
 * reuse an inactive one. Orientation and screen-ratio bindings choose a set of layout options and
 * rebuild the row, and a repeating loop moves the panels when the width changes. Each add or
 * remove writes the counts back to the model, refreshes the plus and minus buttons and moves every
 * active panel to its slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Utils;
using UnityEngine;

namespace SolreTec.Common.RocketGameWL._SRC
{
    public class RocketPlayerListWl : Binder
    {
        #region Private and protected fields
        
        [SerializeField] private RocketPlayerMainWeb _proto;
        [Space]
        [SerializeField] private RocketPlayerListWlOptions _horizontalOptions;
        [SerializeField] private RocketPlayerListWlOptions _verticalOptions;
        
        /// <summary>
        /// Fallback target count, used when the model has no ActivePlayerIndexes list.
        /// </summary>
        [SerializeField]
        private int _startPlaces = 1;
        
        /// <summary>
        /// Every panel ever created, active or not; AddPlayer reuses from this pool.
        /// </summary>
        private readonly List<RocketPlayerMainWeb> _players = new();
        /// <summary>
        /// Active panels in slot order; RemovePlayer always takes the last entry.
        /// </summary>
        private readonly List<RocketPlayerMainWeb> _activePlayers = new();
        private RocketPlayerListWlOptions _currentOptions;
        

        private RectTransform _container;
        private float _lastWidthContainer;
        /// <summary>
        /// Cap set by the last InitPlayerPanel: the smaller of MaxPlayers and the number of
        /// width-plus-spacing slots that fit.
        /// </summary>
        private int _maxRectPlayers;
        
        #endregion

        #region Getters and setters

        #endregion

        #region Constructors and initializers

        /// <summary>
        /// Registers lifecycle hooks with Binder. The enable hook reapplies the orientation options
        /// each time the object is enabled. The loop hook, registered with 0.1f, runs a soft width
        /// check that moves panels only when the width has changed.
        /// </summary>
        public RocketPlayerListWl()
        {
            AddAwake(AwakeThis);

            AddStart(StartThis);

            AddEnable(OnIsVerticalOrientationChanged);
            
            AddLoop(() =>
            {
                CheckRectContainer(false);
            }, 0.1f);
        }


        private void AwakeThis()
        {
            _container = GetComponent<RectTransform>();
            
            // Hides the prototype, so clones made from it start inactive until AddPlayer activates
            // them.
            _proto.gameObject.SetActive(false);
        }
        private void StartThis()
        {
            SetupAspectRatioBindings();
            InitPlayerPanel(true);
        }

        #endregion

        #region Public and protected methods
        
        private void SetupAspectRatioBindings()
        {
            AutoBind("OnIsVerticalOrientationChanged", OnIsVerticalOrientationChanged);
            AutoBind("OnScreenRatioChanged", OnScreenRatioChanged);

            // Called once directly so that _currentOptions is set before InitPlayerPanel reads it.
            OnIsVerticalOrientationChanged();
        }

        private void OnScreenRatioChanged()
        {
            CreateNewPath()
                .Wait( 0.1f)
                .Action(() =>
                {
                    InitPlayerPanel(false);
                });
        }

        private void OnIsVerticalOrientationChanged()
        {
            // The flag is negated here and the choice below is made on the negated value. So a
            // true IsVerticalOrientation selects _verticalOptions, and false selects
            // _horizontalOptions.
            var isVertical = !Model.Get<bool>("IsVerticalOrientation");
            _currentOptions = isVertical ? _horizontalOptions : _verticalOptions;
            
            // Only existing panels get the new spacing here; later clones get it in CreatePlayer.
            foreach (var player in _players)
            {
                player.Connector.SetPlayersSpacing(_currentOptions.PlayerSpacing);
            }
            
            CreateNewPath()
                .WaitFrame(0)
                .Action(() =>
                {
                    InitPlayerPanel(true);
                });
        }
        
        private void InitPlayerPanel(bool hard)
        {
            CheckRectContainer(hard);

            var needPlayers = Model.GetList<int>("ActivePlayerIndexes")?.Count ?? _startPlaces;
            var currentPlayersCount = _activePlayers.Count;

            // Example: width 1000, PlayersWidth 300 and spacing 20 give floor(1000 / 320) = 3, so
            // with MaxPlayers 4 the cap is 3.
            _maxRectPlayers = Mathf.Min(_currentOptions.MaxPlayers, Mathf.FloorToInt(_container.rect.width / (_currentOptions.PlayersWidth + _currentOptions.PlayerSpacing)));

            // Grows toward needPlayers, but AddPlayer stops at the cap, so asking for 5 with a cap
            // of 3 gives 3. Otherwise the row first shrinks to the cap, and only if it is already
            // within the cap does it shrink to needPlayers.
            if (needPlayers > currentPlayersCount && currentPlayersCount < _maxRectPlayers)
            {
                for (var i = 0; i < needPlayers - currentPlayersCount; i++)
                {
                    AddPlayer();
                }
            }
            else
            {
                if (_maxRectPlayers < currentPlayersCount)
                {
                    for (var i = 0; i < currentPlayersCount - _maxRectPlayers; i++)
                    {
                        RemovePlayer();
                    }
                }
                else if (needPlayers < currentPlayersCount)
                {
                    for (var i = 0; i < currentPlayersCount - needPlayers; i++)
                    {
                        RemovePlayer();
                    }
                }
            }

            RefreshCountPlayerButtons();
        }

        private void CheckRectContainer(bool hard)
        {
            if (!hard)
            {
                // A soft check skips the work unless the width changed. A hard call always records
                // the width and moves the panels.
                if (StaticUtils.FEquals(_container.rect.width, _lastWidthContainer, float.Epsilon)) return;
            }
            
            _lastWidthContainer = _container.rect.width;

            UpdatePositions(hard);
        }

        private void RefreshCountPlayerButtons()
        {
            var anim = Model.Get<bool>(CommonUtils.Field(_activePlayers.Count, "NeedRemoveConnectorButton"), true);

            // Example with anim true: 1 active and a cap of 3 gives old false and new true, so
            // removePlus is true. 3 active and a cap of 3 gives removeMinus true. 1 active and a
            // cap of 1 leaves all three false.
            var oldCondition = _activePlayers.Count > 1 && anim;
            
            var newCondition = _activePlayers.Count < _maxRectPlayers;
            
            var removeMinus = oldCondition && !newCondition;
            var removePlus = !oldCondition && newCondition;
            var removeBoth = oldCondition || newCondition;


            for (var i = 0; i < _activePlayers.Count; i++)
            {
                var player = _activePlayers[i];
                // Only the last active panel can get a true first argument; the minus and plus
                // flags go to every panel.
                player.Connector.UpdatePlayerCountButtons(removeBoth && i == _activePlayers.Count - 1, removeMinus, removePlus);
            }
        }

        private void AddPlayer()
        {
            if (_activePlayers.Count >= _maxRectPlayers) return;
            
            var player = _players.FirstOrDefault(p => !p.gameObject.activeSelf) ?? CreatePlayer();
            var lastPlayer = _activePlayers.LastOrDefault();

            // Placed at once in its final slot for a row of count + 1, before the other panels
            // move.
            var pos = GetPosPlayer(_activePlayers.Count, _activePlayers.Count + 1);
            
            player.transform.localPosition = pos;
            player.gameObject.SetActive(true);
            
            _activePlayers.Add(player);
            if (lastPlayer != null)
                lastPlayer.Connector.PlayNewPlayerAnim();
            
            UpdatePlayerList();
        }

        private void RemovePlayer()
        {
            if (_activePlayers.Count == 0) return;
            
            var lastActivePlayer = _activePlayers[^1];
            
            _activePlayers.Remove(lastActivePlayer);

            // Sends the deactivation to the panel's state machine now and stops its animation
            // after 0.2 seconds. The 0.3-second delay below starts the repositioning after that.
            lastActivePlayer.DisablePlayer(0.2f);

            lastActivePlayer.Connector.DisableConnectorButtons();
            // Clears that player's auto-play data and raises the per-index deactivation event.
            Model.Set($"P{lastActivePlayer.Index}AutoPlayData", null);
            
            Model.EventManager.Invoke(CommonUtils.Event(lastActivePlayer.Index, "PlayerDeactivated"));

            if (_activePlayers.Count > 0)
                _activePlayers[^1].Connector.DisablePlayerAnim();

            UpdatePlayerList(0.3f);
        }

        private void UpdatePlayerList(float changePosDelay = 0)
        {
            UpdateModelCounts();
            RefreshCountPlayerButtons();

            CreateNewPath()
                .Wait(changePosDelay)
                .Action(() =>
                {
                    UpdatePositions();
                });
        }

        private void UpdateModelCounts()
        {
            for (var i = 0; i < _activePlayers.Count; i++)
            {
                // Device numbers are one-based slot positions.
                _activePlayers[i].UpdateDeviceData(i + 1);
            }

            // Counts every pooled panel, inactive ones included.
            Model.Set("PlayersCount", _players.Count);
            // Written to the same key that InitPlayerPanel reads, so later rebuilds keep the
            // current active count.
            Model.Set("ActivePlayerIndexes", _activePlayers.Select(p => p.Index).ToList());
        }

        private void UpdatePositions(bool hard = false)
        {
            for (var i = 0; i < _activePlayers.Count; i++)
            {
                _activePlayers[i].MoveableComponent.MoveTo(GetPosPlayer(i, _activePlayers.Count), hard, i);
            }
        }

        private Vector3 GetPosPlayer(int index, int count)
        {
            // Centers the row on x = 0. Example: 3 players, width 300 and spacing 20 give a row
            // width of 940, so x is -320, 0 and 320.
            var maxP = Math.Min(count, _currentOptions.MaxPlayers);
            return new Vector3(
                -(maxP * _currentOptions.PlayersWidth + (maxP - 1) * _currentOptions.PlayerSpacing) * 0.5f
                + _currentOptions.PlayersWidth * 0.5f
                + (_currentOptions.PlayersWidth + _currentOptions.PlayerSpacing) * index,
                0,
                0);
        }

        private RocketPlayerMainWeb CreatePlayer()
        {
            // Created as a child of this object; its connector buttons call back into AddPlayer,
            // RemovePlayer and RefreshCountPlayerButtons on this list.
            var player = Instantiate(_proto, transform, false);
            
            player.Connector.OnAddPlayer = AddPlayer;
            player.Connector.OnRemovePlayer = RemovePlayer;
            player.Connector.OnNeedRefreshButtons = RefreshCountPlayerButtons;
            player.Connector.SetPlayersSpacing(_currentOptions.PlayerSpacing);
            
            _players.Add(player);
            
            return player;
        }
        
        #endregion

        #region Private and protected methods

        #endregion
        
        [Serializable]
        private struct RocketPlayerListWlOptions
        {
            /// <summary>
            /// Widths and spacing use the container's local units, the same units as rect.width.
            /// </summary>
            [SerializeField] public int MaxPlayers;
            [SerializeField] public float PlayersWidth;
            [SerializeField] public float PlayerSpacing;
        }
    }

}
