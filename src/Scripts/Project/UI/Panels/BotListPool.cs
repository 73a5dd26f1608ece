/*
 * Builds the list of bot rows for a round and resizes and shifts it around the jackpot popup. Bots
 * come from three model lists ("BotsLocal", "Bots", "BotsFakeLocal"). They are merged without
 * duplicate names, cut to a row limit, ordered and passed to RefreshList. The row limit is the
 * base count (fixed, or computed from the parent height) minus a delta. A jackpot event sets the
 * delta, the popup closing sets another, and the round's end resets it to zero. Each of these
 * steps also slides the panel vertically from the position captured in Awake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Games.Common;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Lists;
using SolreTec.Common.GameComponents.Direction;
using SolreTec.Common.Internal.Middleware;
using SolreTec.ObjectPool;
using SolreTec.GameComponents.Jp;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;

namespace RocketGame.UI
{
    public class BotListPool : RectItemsLinkedListPool<ABot, RoundBetInfo>
    {
        [Header("Panels Count Options")]
        [SerializeField] private bool _dynamicCount;
        [SerializeField] private int _maxPanels = 15;
        /// <summary>
        /// Base row count: the one computed from the parent height when _dynamicCount is set,
        /// otherwise the serialized fixed value.
        /// </summary>
        private int MaxPanels => _dynamicCount ? _maxPanelsDynamic : _maxPanels;
        [SerializeField] private int _maxPanelsDeltaOnJP = 4;
        [SerializeField] private int _maxPanelsDeltaOnMiniJP = 3;
        /// <summary>
        /// Rows taken away from MaxPanels while the jackpot panel occupies space:
        /// _maxPanelsDeltaOnJP while it is open, _maxPanelsDeltaOnMiniJP after its popup closes, 0
        /// after the round ends.
        /// </summary>
        private int _maxDeltaCurrent;
        /// <summary>
        /// Effective row limit used by OnBotsChanged, always recomputed by UpdateMaxCount; for
        /// example 15 - 4 = 11 rows while a jackpot is shown.
        /// </summary>
        private int _maxCurrent;
        

        PEventGameState _statusLast;
        /// <summary>
        /// Names whose win has already been flagged for display this round; cleared when the state
        /// becomes Bet.
        /// </summary>
        List<string> _eventWinShowed = new List<string>();
        GameObjectPool<JackpotStar> _starsPool;
        [Space]
        [SerializeField] private JackpotStar _starPrefab;
        [SerializeField] private Transform _starsContainer;
        [SerializeField] private Transform _jackpotStarEndPos;
        [SerializeField] private JackpotBotPanelView _jackpotBotPanel;
        [SerializeField] private string _jackpotSound = "jackpot";
        [SerializeField] private bool _jackpotSoundOnlyOnOther = true;
        [SerializeField] private float _minAspectRatio = 1.54f;
        [SerializeField, Space(26)] private float _maxAspectRatio = 1.778f;
        [SerializeField] private float _minShiftYOnOpen = -155;
        [SerializeField, Space(26)] private float _maxShiftYOnOpen = -205;
        /// <summary>
        /// Serialized default only; CalculateAspectRatioOptions overwrites it before each jackpot
        /// move, and MoveWithShift also uses it as the reference distance for timing.
        /// </summary>
        [SerializeField] private float _shiftYOnOpen = -205;
        [SerializeField] private float _shiftYOnPopupClosed = -130;
        [SerializeField] private float _shiftTime = .8f;
        /// <summary>
        /// Anchor for every vertical shift; all targets are this position plus an offset, so shifts
        /// never accumulate.
        /// </summary>
        private Vector3 _localPosOnStart;
        private CPath _movePath;
        private RectTransform _rectParent;
        private int _maxPanelsDynamic = 15;

        public BotListPool()
        {
            // Lifecycle hooks are registered through the base class instead of Unity message
            // methods.
            AddAwake(OnListAwake);
            AddStart(StartThis);
            AddEnable(OnEnableList);
        }

        private void OnListAwake()
        {
            _rectParent = Parent as RectTransform;
            // Captured once here, so MoveWithShift(0) always returns to the layout position the
            // panel had at Awake.
            _localPosOnStart = transform.localPosition;
            
            _starsPool = new GameObjectPool<JackpotStar>(_starPrefab, _starsContainer);
            _jackpotBotPanel.Init();
            // The jackpot panel starts closed; the true argument is used here, while the jackpot
            // handler closes it with false.
            _jackpotBotPanel.Close(true);
        }

        private void StartThis()
        {
            DisablePrefab();

            if (_dynamicCount)
            {
                // Must run before UpdateMaxCount so _maxCurrent starts from the computed count
                // rather than the default 15.
                RecalculateDynamicPanelsCount();
            }

            UpdateMaxCount();
            
            // The three bot lists share one handler, because OnBotsChanged rebuilds the whole list
            // from every source each time.
            AutoBind("OnBotsFakeLocalChanged", OnBotsChanged);
            AutoBind("OnBotsLocalChanged", OnBotsChanged);
            AutoBind("OnBotsChanged", OnBotsChanged);
            AutoBind<MwGameState>("OnStateChanged", OnStateChanged);
            AutoBind("OnScreenRatioChanged", OnScreenRatioChanged);
            AutoBind<Vector3, MwGameEvent, string, PClient, long>("OnJackpotStarNeedFly", OnJackpotStarNeedFly);
        }

        protected override void SetInfo(ABot itemUI, RoundBetInfo itemData, int index)
        {
            // The win flag is decided before base.SetInfo so the row sees it while filling in, and
            // the name is recorded only afterwards. Each name therefore gets the win flag on its
            // first render with a positive win in a round, and not on later refreshes.
            var showWin = itemData.Win > 0 && !_eventWinShowed.Contains(itemData.Name);
            itemUI.ShowWin = showWin;
            base.SetInfo(itemUI, itemData, index);
            if (showWin)
            {
                _eventWinShowed.Add(itemData.Name);
            }
        }

        #region Bind Methods
        
        private void OnEnableList()
        {
            OnBotsChanged();
            OnScreenRatioChanged();
        }

        public void OnBotsChanged()
        {
            // Skipped while inactive; OnEnableList reruns it on activation so the list catches up.
            if (!gameObject.activeSelf) return;
            
            var bots = new List<RoundBetInfo>();
            var botsLocal = Model.Get("BotsLocal", new List<RoundBetInfo>());
            // Local bots go first, with winners ahead of the rest and earlier TimeWin before
            // later.
            bots.AddRange(botsLocal.SortBotsByWinState().OrderByDescending(b => b.Win > 0).ThenBy(b => b.TimeWin));
            // Server bots whose name already appears among the local ones are dropped, so a local
            // entry wins over a server entry with the same name.
            var botsServer = Model.Get("Bots", new List<RoundBetInfo>()).Where(bot => bots.All(b => bot.Name != b.Name)).ToList();
            // Fake bots are filtered only against the server list built on the previous line.
            var botsFake = Model.Get("BotsFakeLocal", new List<RoundBetInfo>()).Where(bot => botsServer.All(b => bot.Name != b.Name)).ToList();
            botsServer.AddRange(botsFake);
            bots.AddRange(botsServer.SortBotsByWinState());
            // The cut happens before the final reorder, so which bots survive depends on source
            // order (local first, then server and fake). For example, with 11 rows allowed and 5
            // local plus 20 others, the 5 local bots and the first 6 others are kept.
            bots = bots.Count > _maxCurrent ? bots.Take(_maxCurrent).ToList() : bots;
            // Display order: the current device's entry first, then winners, then ascending
            // TimeWin; ResetPositionsHard uses the same order.
            bots = bots.OrderByDescending(b => b.IsCurrentDevice).ThenByDescending(b => b.Win > 0).ThenBy(b => b.TimeWin).ToList();
            RefreshList(bots);
        }

        public void OnStateChanged(MwGameState state)
        {
            if (state.Status == PEventGameState.Bet)
            {
                // A fresh list is assigned on every Bet state, so win flags can show again in the
                // new round.
                _eventWinShowed = new List<string>();
            }
            
            if (_statusLast == PEventGameState.Win && state.Status == PEventGameState.Bet)
            {
                // BotsLocal is cleared first with SilentSet, so it is already empty when Bots is
                // set with Set.
                Model.SilentSet("BotsLocal", new List<RoundBetInfo>());
                Model.Set("Bots", new List<RoundBetInfo>());
            }

            // Fires only on entering Win, so repeated Win notifications do not run OnRoundEnd
            // twice.
            if (_statusLast != PEventGameState.Win && state.Status == PEventGameState.Win)
            {
                OnRoundEnd();
            }

            // Stored last, so every comparison above sees the previous status.
            _statusLast = state.Status;
        }
        
        private void OnJackpotStarNeedFly(Vector3 startPos, MwGameEvent jackpotEvent, string shopName, PClient client, long amount)
        {
            _jackpotBotPanel.Close(false);
            CalculateAspectRatioOptions();
            MoveWithShift(_shiftYOnOpen);
            _maxDeltaCurrent = _maxPanelsDeltaOnJP;
            // The list shrinks by _maxPanelsDeltaOnJP at once, before the star animation, and
            // OnBotsChanged re-cuts it to the new limit.
            UpdateMaxCount();
            OnBotsChanged();
            
            if (gameObject.activeInHierarchy)
            {
                // With _jackpotSoundOnlyOnOther set, the sound plays only when the event's
                // DeviceId is zero or below.
                if (!_jackpotSoundOnlyOnOther || jackpotEvent.DeviceId <= 0)
                {
                    Settings.Invoke("OnSoundManagerPlay", _jackpotSound);
                }
                                
                var star = _starsPool.Rent();
                // The first callback opens the popup when the star arrives; the second returns the
                // star to the pool.
                star.Play(startPos, _jackpotStarEndPos.position, () =>
                {
                    _jackpotBotPanel.SetData(jackpotEvent, shopName, client, amount);
                    _jackpotBotPanel.ShowNewJackpot(OnJackpotPopupClose);
                }, () =>
                {
                    _starsPool.Return(star);
                });
            }
            else
            {
                // When the object is not active in the hierarchy, the star flight is skipped and
                // the popup opens at once with the same data.
                _jackpotBotPanel.SetData(jackpotEvent, shopName, client, amount);
                _jackpotBotPanel.ShowNewJackpot(OnJackpotPopupClose);
            }
        }

        public void OnScreenRatioChanged()
        {
            if (!gameObject.activeSelf) return;
            
            if (_dynamicCount)
            {
                // Waits one frame before reading the parent rect size for the new row count.
                CreateNewPath(false).WaitFrame().Action(() =>
                {
                    var old = _maxCurrent;
                    
                    RecalculateDynamicPanelsCount();
                    UpdateMaxCount();

                    if (_maxCurrent == old)
                    {
                        OnBotsChanged();
                    }
                });
            }
            
            // Runs immediately, without waiting for the frame above, and snaps the visible rows to
            // their slots.
            ResetPositionsHard();
        }
        
        #endregion

        private void ResetPositionsHard()
        {
            // Only active rows are placed, in the same order OnBotsChanged uses, so slot i matches
            // the list position.
            var all = GetListUI.Where(l => l.GameObject.activeSelf)
                .OrderByDescending(x => x.Data.IsCurrentDevice)
                .ThenByDescending(x => x.Data.Win > 0)
                .ThenBy(x => x.Data.TimeWin).ToList();
            for (int i = 0; i < all.Count; i++)
            {
                all[i].Moveable.MoveTo(GetPosItem(i), true, i);
            }
        }

        private void RecalculateDynamicPanelsCount()
        {
            // The first row needs one item height and each further row needs item height plus the
            // vertical offset. Example: parent 1000, item 100, offset 20 gives (1000 - 100) / 120
            // + 1 = 8.5, which the cast truncates to 8.
            _maxPanelsDynamic = (int) ((_rectParent.rect.size.y - _itemSize.y) / (_itemSize.y + _offsets.y) + 1f);
        }

        #region Jackpot layout
        
        private void CalculateAspectRatioOptions()
        {
            float ratio = (float)Screen.width / Screen.height;
            float value;
            
            // Ratios outside the range are clamped to the end values; in between the shift is
            // interpolated linearly.
            if (ratio >= _maxAspectRatio)
            {
                value = _maxShiftYOnOpen;
            }
            else if (ratio <= _minAspectRatio)
            {
                value = _minShiftYOnOpen;
            }
            else
            {
                float lerpY = Mathf.InverseLerp(_minAspectRatio, _maxAspectRatio, ratio);
                // Example with the defaults: ratio 1.659 gives InverseLerp (1.659 - 1.54) / (1.778
                // - 1.54) = 0.5, so the shift is Lerp(-155, -205, 0.5) = -180.
                value = Mathf.Lerp(_minShiftYOnOpen, _maxShiftYOnOpen, lerpY);
            }

            _shiftYOnOpen = value;
        }
        
        private void OnJackpotPopupClose()
        {
            MoveWithShift(_shiftYOnPopupClosed);
            _maxDeltaCurrent = _maxPanelsDeltaOnMiniJP;
            UpdateMaxCount();
            OnBotsChanged();
        }

        private void OnRoundEnd()
        {
            _jackpotBotPanel.OnRoundEnd(() =>
            {
                MoveWithShift(0);
                _maxDeltaCurrent = 0;
                UpdateMaxCount();
                OnBotsChanged();
            });
        }
        
        private void MoveWithShift(float shift)
        {
            var needPos = new Vector3(_localPosOnStart.x, _localPosOnStart.y + shift, _localPosOnStart.z);
            var cur = transform.localPosition;
            
            // Any running slide is stopped first, so a new target always replaces an unfinished
            // move.
            _movePath?.StopPath();
            
            if (needPos == cur)
            {
                _movePath = null;
                return;
            }
            
            if (!gameObject.activeSelf)
            {
                _movePath = null;
                // While inactive the panel jumps straight to the target instead of animating.
                transform.localPosition = needPos;
                return;
            }
            
            // Duration scales with distance relative to _shiftYOnOpen. Example: shift -205 and
            // _shiftTime 0.8: a full 205 move takes 0.8 s, and -205 to -130 (75 units) takes about
            // 0.29 s.
            var time = Mathf.Abs((transform.localPosition.y - needPos.y) / _shiftYOnOpen) * _shiftTime;
            _movePath = EasingPath.EasingLinear(CreateNewPath(false), time, cur.y, needPos.y, progress =>
            {
                // Only y is animated; x and z are taken from the target.
                transform.localPosition = new Vector3(needPos.x, progress, needPos.z);
            });

        }

        private void UpdateMaxCount()
        {
            _maxCurrent = MaxPanels - _maxDeltaCurrent;
        }

        #endregion
    }
}
