/*
 * A jackpot entry whose win sequence has no trailing wait and ignores next. After _winTime it
 * returns to Ready, releases the lock and shows _lastValue, the latest value received during the
 * win. The disable cleanup reaches the same end state at once.
 */
using System;
using SolreTec.Common.ScriptableObjects;
using UnityEngine;

namespace SolreTec.GameComponents.Jp
{
    public class JackpotItemFastWin : JackpotItem
    {
        public override void SetWin(long amount, long next = -1)
        {
            _lockRefreshValue = true;
            
            Path.StopPath();
            Path
                .Action(() =>
                {
                    SetValue(amount, true);
                    _currentView.SetState(EJackpotItemState.Win);
                    
                    if (!_sortingGroup)
                        _sortingGroup = gameObject.AddComponent<Canvas>();

                    _sortingGroup.overrideSorting = true;
                    _sortingGroup.sortingOrder = _sortOrder + 1;
                })
                .Wait(_winTime)
                .Action(() =>
                {
                    _currentView.SetState(EJackpotItemState.Ready);
                    // Unlocks before SetValue, because a non-hard SetValue would skip the view
                    // while still locked.
                    _lockRefreshValue = false;
                    SetValue(_lastValue);

                    if (_sortingGroup)
                        Destroy(_sortingGroup);
                    
                    _onDisable = null;
                });
            
            _onDisable = () =>
            {
                _currentView.SetState(EJackpotItemState.Ready);
                _lockRefreshValue = false;
                SetValue(_lastValue);

                if (_sortingGroup)
                    Destroy(_sortingGroup);
                
                Path.StopPath();
                _onDisable = null;
            };
        }
    }
}
