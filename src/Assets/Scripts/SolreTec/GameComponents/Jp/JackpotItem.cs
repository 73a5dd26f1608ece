/*
 * Shows one pooled jackpot entry in a list. SetData picks the simple or global view by jackpot
 * type, sizes the layout, and passes the value, name, id and minimum bet to that view. SetWin runs
 * a timed sequence on Path: it shows the won amount in the win state, raises the entry above its
 * siblings with a temporary Canvas, then returns to Ready. While the sequence runs,
 * _lockRefreshValue keeps SetData from overwriting the shown value and name. _onDisable holds the
 * cleanup that ends the sequence at once if the object is disabled.
 */
using SolreTec.Consts;
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Anims;
using org.ElvoMex.Tools.Lists;
using ZalmeNo.Internal.Proto.Stellar;
using System;
using org.ElvoMex.Core.Translation;
using SolreTec.Common.ScriptableObjects;
using UnityEngine;
using UnityEngine.UI;
using AnimCore = org.ElvoMex.Tools.Anims.AnimCore;
using Object = UnityEngine.Object;

namespace SolreTec.GameComponents.Jp
{
    public class JackpotItem : MonoBehaviourTool, IPoolableItem<PEventJackpot>
    {
        /// <summary>
        /// Seconds the win state is held.
        /// </summary>
        [SerializeField] protected float _winTime = 3;
        /// <summary>
        /// The temporary canvas during a win uses this value plus one.
        /// </summary>
        [SerializeField] protected int _sortOrder = 90;
        [SerializeField] private JackpotItemView _simpleView;
        [SerializeField] private JackpotItemView _globalView;
        [SerializeField] private LayoutElement _layoutElement;

        protected JackpotItemView _currentView;
        protected bool _lockRefreshValue;
        /// <summary>
        /// Stored even while the lock is on, so subclasses can show the latest value once it is
        /// released.
        /// </summary>
        protected long _lastValue;
        public ulong JackpotId { get; private set; }
        
        protected Canvas _sortingGroup;

        public GameObject GameObject => gameObject;

        public AnimCore.AxAnim GlowAnim => _currentView ? _currentView.GlowAnim : null;
        protected Action _onDisable;

        public JackpotItem()
        {
            // Registered in the constructor, so any pending win cleanup runs on disable.
            AddDisable(OnDisableThis);
        }
        
        public virtual void SetData(PEventJackpot data, int index)
        {
            EnableGlobalJpView(data.JpType == PEventJackpotType.Global);
            
            // Must run after EnableGlobalJpView, because it reads the width from the view just
            // chosen.
            if (_layoutElement)
                _layoutElement.preferredWidth = _currentView.Size.x;

            SetValue((long) data.Accumulate);
            SetName(data.JackpotName.ToUpper());
            JackpotId = data.JackpotId;
            _currentView.SetMinBet((long)data.MinBet);

            // Only an Off view is moved to Ready, so a refresh never cuts short a running Win
            // state.
            if (_currentView.CurrentStateType == EJackpotItemState.Off)
                _currentView.SetState(EJackpotItemState.Ready);
        }

        /// <summary>
        /// If next is non-negative, it is shown when the win state ends. The default -1 keeps the
        /// current value. Example: with _winTime 3, Ready returns at 3 s, and the canvas is removed
        /// and the lock released at 6 s.
        /// </summary>
        public virtual void SetWin(long amount, long next = -1)
        {
            _lockRefreshValue = true;
            
            Path.StopPath();
            Path
                .Action(() =>
                {
                    SetValue(amount, true);
                    _currentView.SetState(EJackpotItemState.Win);
                    
                    // The canvas is added the first time only and reused later.
                    if (!_sortingGroup)
                        _sortingGroup = gameObject.AddComponent<Canvas>();

                    _sortingGroup.overrideSorting = true;
                    _sortingGroup.sortingOrder = _sortOrder + 1;
                })
                .Wait(_winTime)
                .Action(() =>
                {
                    _currentView.SetState(EJackpotItemState.Ready);

                    if (next > -1)
                        SetValue(next);
                })
                .Wait(3)
                .Action(() =>
                {
                    if (_sortingGroup)
                        Destroy(_sortingGroup);
                    
                    _lockRefreshValue = false;
                    _onDisable = null;
                });
            
            // Applies the remaining steps of the sequence all at once if the object is disabled
            // mid-sequence.
            _onDisable = () =>
            {
                _currentView.SetState(EJackpotItemState.Ready);

                if (next > -1)
                    SetValue(next);
                        
                if (_sortingGroup)
                    Destroy(_sortingGroup);
                
                _lockRefreshValue = false;
                Path.StopPath();
                _onDisable = null;
            };
        }

        private void EnableGlobalJpView(bool global)
        {
            _currentView = global ? _globalView : _simpleView;
            
            _globalView.gameObject.SetActive(global);
            _simpleView.gameObject.SetActive(!global);
        }

        /// <summary>
        /// Always records the amount, but only a hard call updates the view while the lock is on.
        /// </summary>
        protected void SetValue(long amount, bool hard = false)
        {
            _lastValue = amount;

            if (_lockRefreshValue && !hard)
                return;
            
            _currentView.SetValue(GameUtils.GetFormattedValueString(amount, string.Empty));
        }
        
        private void SetName(string jpName)
        {            
            if (_lockRefreshValue)
                return;
            
            _currentView.SetName(jpName);
        }

        private void OnDisableThis()
        {
            _onDisable?.Invoke();
        }
    }
}
