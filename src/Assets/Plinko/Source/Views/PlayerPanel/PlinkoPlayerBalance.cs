/*
 * Shows one player slot's balance, reading the balance, currency, offset storage and update-block
 * flag from model fields keyed by Index. Changing Index moves every event subscription from the
 * old slot to the new one. Per-slot model events start reset or change animations. A change
 * animation spreads an amount over time into BalanceOffsetStorage in truncated steps, then adds
 * the remainder, so the storage gets the whole amount.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools;
using SolreTec.Common.GameComponents.BalanceOffsetLogic;
using SolreTec.Common.GameComponents.Players;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;
namespace SolreTec.Plinko.Views.PlayerPanel {
  public class PlinkoPlayerBalance : PlayerBalance, IIndexed {
    /// <summary>
    /// -1 means no slot is bound yet, so the first assignment binds without unbinding.
    /// </summary>
    private int _index = -1;

    public int Index {
      get => _index;
      set {
        // Assigning the same index again does nothing, which avoids duplicate subscriptions.
        if(_index == value) {
          return;
        }

        // UnBind must run before _index changes because every event and field key it removes is
        // built from the current Index.
        if(_index >= 0) {
          UnBind();
        }

        _index = value;

        Bind();
      }
    }

    protected override long Balance => Model.GetLong( CommonUtils.Field( Index, "Balance" ) );

    protected override string Currency => Model.GetString( CommonUtils.Field( Index, "Currency" ) );

    protected override BalanceOffsetStorage BalanceOffsetStorage =>
        Model.Get<BalanceOffsetStorage>( CommonUtils.FieldBalance( Index, "BalanceOffsetStorage" ) );

    protected override bool OuterBalanceBalanceBlock =>
        Model.GetBool( CommonUtils.Field( Index, "BalanceUpdateBlock" ) );

    protected override void SendStatsChangeBalance( long newBalance ) {
      base.SendStatsChangeBalance( newBalance );
      // After the base reporting, broadcasts the slot and new balance so other listeners can
      // react.
      Model.EventManager.Invoke( "OnLocalBalanceChange", Index, newBalance );
    }

    protected override void Bind() {
      base.Bind();
      // Each key here includes Index, and UnBind must mirror it with the same generic types, or
      // the handlers stay attached.
      Model.EventManager.Bind( Constants.OnChanged( CommonUtils.Field( Index, "Balance" ) ), OnBalanceChanged );
      Model.EventManager.Bind<int, int, float>( CommonUtils.Event( Index, "OnAnimateBalanceOffsetReset" ),
          OnAnimateBalanceOffsetResetEvent );
      Model.EventManager.Bind<int, int, float, float>( CommonUtils.Event( Index, "OnAnimateBalanceOffsetResetWithDelay" ),
          OnAnimateBalanceOffsetResetEventWithDelay );
      Model.EventManager.Bind<int, long, int, float>( CommonUtils.Event( Index, "AnimateBalanceOffsetChange" ),
          OnAnimateBalanceOffsetChangeEvent );
      Model.EventManager.Bind<int, long, int, float, float>(
          CommonUtils.Event( Index, "AnimateBalanceOffsetChangeWithDelay" ),
          OnAnimateBalanceOffsetChangeEventWithDelay );
    }

    protected override void UnBind() {
      base.UnBind();
      Model.EventManager.UnBind( Constants.OnChanged( CommonUtils.Field( Index, "Balance" ) ), OnBalanceChanged );
      Model.EventManager.UnBind<int, int, float>( CommonUtils.Event( Index, "OnAnimateBalanceOffsetReset" ),
          OnAnimateBalanceOffsetResetEvent );
      Model.EventManager.UnBind<int, int, float, float>( CommonUtils.Event( Index, "OnAnimateBalanceOffsetResetWithDelay" ),
          OnAnimateBalanceOffsetResetEventWithDelay );
      Model.EventManager.UnBind<int, long, int, float>( CommonUtils.Event( Index, "AnimateBalanceOffsetChange" ),
          OnAnimateBalanceOffsetChangeEvent );
      Model.EventManager.UnBind<int, long, int, float, float>(
          CommonUtils.Event( Index, "AnimateBalanceOffsetChangeWithDelay" ), OnAnimateBalanceOffsetChangeEventWithDelay );
    }

    private void OnAnimateBalanceOffsetResetEvent( int balanceOffsetType, int place, float timeTextAnim ) {
      AnimateBalanceOffsetReset( balanceOffsetType, place, timeTextAnim );
    }

    private void OnAnimateBalanceOffsetResetEventWithDelay( int balanceOffsetType, int place, float timeTextAnim, float delay ) {
      AnimateBalanceOffsetReset( balanceOffsetType, place, timeTextAnim, delay );
    }

    private void OnAnimateBalanceOffsetChangeEvent( int balanceOffsetType, long amount, int place, float timeTextAnim ) {
      AnimateBalanceOffsetChange( balanceOffsetType, amount, place, timeTextAnim );
    }

    private void OnAnimateBalanceOffsetChangeEventWithDelay( int balanceOffsetType, long amount, int place, float timeTextAnim,
        float delay ) {
      AnimateBalanceOffsetChange( balanceOffsetType, amount, place, timeTextAnim, delay );
    }

    public void AnimateBalanceOffsetChange( int balanceOffsetType, long amount, int place, float timeTextAnim,
        float delay = 0 ) {
      // An inactive or disabled component starts no animation, and nothing is added to the offset
      // storage.
      if(!isActiveAndEnabled) {
        return;
      }

      // amountLeft is the part not yet applied. It lets the steps add up to exactly amount despite
      // truncation.
      long amountLeft = amount;
      var lastProgress = 0f;
      // Only positive amounts count as positive here. Zero and negative amounts take the Max
      // branch below.
      var sign = amount > 0;

      CPath animatePath = CreateNewPath();
      _balanceAddAnimations.Add( animatePath );

      if(delay > 0) {
        animatePath.Wait( delay );
      }

      EasingPath.EasingLinear( animatePath.Action( () => {
        if(_animBalanceBack != null) {
          _animBalanceBack.Play();
        }

        _tBalanceAnim.ColorAnim( timeTextAnim );
        _tBalanceAnim.ScaleAnim( timeTextAnim * 0.2f, timeTextAnim * 0.2f, timeTextAnim * 0.6f, 1.1f );
      } ), timeTextAnim, 0f, 1f, f => {
        // Each step applies the share for the progress made since the last step, truncated toward
        // zero. For example, amount 1000 with progress moving from 0.25 to 0.6 gives 350.
        long a = (long)( ( f - lastProgress ) * amount );

        // The step is clamped so it never passes what remains: Min for gains and Max for losses.
        a = sign ? Math.Min( a, amountLeft ) : Math.Max( a, amountLeft );

        lastProgress = f;
        amountLeft -= a;

        BalanceOffsetStorage.ChangeBalanceOffset( balanceOffsetType, a, place, false );
      } ).Action( () => {
        // Adds whatever truncation left over, then stops tracking the path. For example, amount 10
        // split into steps of 3, 3 and 3 leaves 1 for this call.
        BalanceOffsetStorage.ChangeBalanceOffset( balanceOffsetType, amountLeft, place, false );
        _balanceAddAnimations.Remove( animatePath );
      } ).Stop( () => { BalanceOffsetStorage.ChangeBalanceOffset( balanceOffsetType, amountLeft, place, false ); }, true );
    }
  }
}
