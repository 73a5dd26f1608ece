/*
 * Passes a player slot's status from the model to child IPlinkoPlayerStateSubscriber components.
 * While JackpotShow is true, the panel forces the Jp state and only remembers incoming status
 * changes. When the jackpot ends, it restores the newest one. ShowWin stores the bet and switches
 * the status to WinInfo. After WIN_BET_SHOW_TIME seconds it returns to Play unless a newer win has
 * replaced that bet.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools.Indexing;
using SolreTec.Plinko.Base;
using UnityEngine;
namespace SolreTec.Plinko.Views.PlayerPanel {
  public class PlinkoPlayerPanel : AIndexedBinder {
    /// <summary>
    /// This is the state last pushed to subscribers, while _cacheStatus holds the status to restore
    /// when the jackpot display ends.
    /// </summary>
    private EPlinkoPlayerStateType _plinkoStatus;
    private EPlinkoPlayerStateType _cacheStatus;
    private bool _isCachingStatus;
    private const float WIN_BET_SHOW_TIME = 3;
    private List<IPlinkoPlayerStateSubscriber> _playerStateSubscribers;
    protected EPlinkoPlayerStateType PlayerStatus {
      get => Model.Get( CommonUtils.Field( Index, "Status" ), EPlinkoPlayerStateType.Empty );
      set => Model.Set( CommonUtils.Field( Index, "Status" ), value );
    }
    protected MwPlinkoBet LastWinBet {
      get => Model.Get<MwPlinkoBet>( CommonUtils.Field( Index, "PlinkoLastWinBet" ) );
      set => Model.Set( CommonUtils.Field( Index, "PlinkoLastWinBet" ), value );
    }

    public PlinkoPlayerPanel() {
      AddAwake( AwakeThis );
    }

    private void AwakeThis() {
      // Inactive children are included. The list is built once here, so subscribers added later
      // are never notified.
      _playerStateSubscribers = GetComponentsInChildren<IPlinkoPlayerStateSubscriber>( true ).ToList();
      OnPlayerStatusChanged();
    }
    protected override void Bind() {
      Model.EventManager.Bind( Constants.OnChanged( CommonUtils.Field( Index, "Status" ) ), OnPlayerStatusChanged );
      Model.EventManager.Bind( CommonUtils.Event( Index, "RefreshStatus" ), RefreshStatus );
      Model.EventManager.Bind<bool>( Constants.OnChanged( CommonUtils.Field( Index, "JackpotShow" ) ), OnJackpotShowChanged );
      Model.EventManager.Bind<MwPlinkoBet>( CommonUtils.Event( Index, "ShowWin" ), ShowWin );
    }

    protected override void Unbind() {
      Model.EventManager.UnBind( Constants.OnChanged( CommonUtils.Field( Index, "Status" ) ), OnPlayerStatusChanged );
      Model.EventManager.UnBind( CommonUtils.Event( Index, "RefreshStatus" ), RefreshStatus );
      Model.EventManager.UnBind<bool>( Constants.OnChanged( CommonUtils.Field( Index, "JackpotShow" ) ), OnJackpotShowChanged );
      Model.EventManager.UnBind<MwPlinkoBet>( CommonUtils.Event( Index, "ShowWin" ), ShowWin );
    }

    protected void SetState( EPlinkoPlayerStateType playerState, bool hard = false ) {
      // A repeated state is skipped unless hard is set. With hard, the state is sent to
      // subscribers again even when unchanged.
      if(_plinkoStatus == playerState && hard == false) {
        return;
      }

      _plinkoStatus = playerState;

      for(int i = 0, l = _playerStateSubscribers.Count; i < l; i++) {
        _playerStateSubscribers[i].SetState( _plinkoStatus, hard );
      }
    }

    private void OnPlayerStatusChanged() {
      var state = Model.Get( CommonUtils.Field( Index, "Status" ), EPlinkoPlayerStateType.Empty );

      // During the jackpot display, model changes are recorded but not shown, and the last one
      // wins.
      if(_isCachingStatus) {
        _cacheStatus = state;
        return;
      }

      SetState( state );
    }

    private void RefreshStatus() {
      // Sends the model status again with hard set, but not while the jackpot display is caching.
      if(!_isCachingStatus) {
        var state = Model.Get( CommonUtils.Field( Index, "Status" ), EPlinkoPlayerStateType.Empty );
        SetState( state, true );
      }
    }

    private void OnJackpotShowChanged( bool show ) {
      _isCachingStatus = show;

      if(show) {
        // Saves the state shown before the jackpot. Later model changes overwrite it through
        // OnPlayerStatusChanged, so the hide branch restores the newest status.
        _cacheStatus = _plinkoStatus;
        SetState( EPlinkoPlayerStateType.Jp );
      } else {
        SetState( _cacheStatus );
      }
    }

    private void ShowWin( MwPlinkoBet winBet ) {
      LastWinBet = winBet;

      CreateNewPath().Action( () => {
        if(PlayerStatus == EPlinkoPlayerStateType.WinInfo) {
          // The status is already WinInfo, so a hard refresh sends it again and subscribers redraw
          // for the new bet.
          RefreshStatus();
        } else {
          PlayerStatus = EPlinkoPlayerStateType.WinInfo;
        }
      } ).Wait( WIN_BET_SHOW_TIME ).Action( () => {
        // Reverts only if this slot owns the bet and no newer win has replaced it; the bets are
        // compared by reference. For example, with wins at 0 s and 2 s, the first timer does
        // nothing at 3 s and the second reverts at 5 s.
        if(Index == winBet.Place && LastWinBet == winBet) {
          PlayerStatus = EPlinkoPlayerStateType.Play;
        }
      } );
    }
  }
}
