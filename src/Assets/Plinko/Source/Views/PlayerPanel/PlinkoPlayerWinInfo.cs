/*
 * Shows the player's last win: total multiplier, amount with currency, and a particle effect. It
 * refreshes when the PlinkoLastWinBet field changes, on bind and on every enable. Each text and
 * particle reference is optional and is skipped when not assigned.
 */
using Coffee.UIExtensions;
using JetBrains.Annotations;
using org.ElvoMex.Tools;
using SolreTec.Common.Tools.Indexing;
using TMPro;
using UnityEngine;
namespace SolreTec.Plinko.Views.PlayerPanel {
  public class PlinkoPlayerWinInfo : AIndexedBinder {
    [SerializeField] [CanBeNull] protected TMP_Text _tKf;
    [SerializeField] [CanBeNull] protected TMP_Text _tWin;
    [SerializeField] [CanBeNull] private UIParticle _winParticles;

    protected SolreTec.Common.Internal.Middleware.MwPlinkoBet PlinkoLastWinBet =>
        Model.Get<SolreTec.Common.Internal.Middleware.MwPlinkoBet>( CommonUtils.Field( Index, "PlinkoLastWinBet" ) );

    protected string Currency => Model.GetString( CommonUtils.Field( Index, "Currency" ) );

    public PlinkoPlayerWinInfo() {
      // Refreshing on every enable redraws the stored win and replays the particles each time the
      // object is shown.
      AddEnable( OnPlinkoWinChanged );
    }

    protected override void Bind() {
      base.Bind();
      Model.EventManager.Bind( Constants.OnChanged( CommonUtils.Field( Index, "PlinkoLastWinBet" ) ), OnPlinkoWinChanged );
      // Draws the stored win right after subscribing, so the texts are correct before the first
      // change event.
      OnPlinkoWinChanged();
    }

    protected override void Unbind() {
      base.Unbind();
      Model.EventManager.UnBind( Constants.OnChanged( CommonUtils.Field( Index, "PlinkoLastWinBet" ) ), OnPlinkoWinChanged );
    }

    protected virtual void OnPlinkoWinChanged() {
      var lastWinBet = PlinkoLastWinBet;

      if(lastWinBet == null) {
        // With no win stored, the texts and particles are left as they are.
        return;
      }

      // Unity's object check skips a reference that is unassigned or destroyed.
      if(_tKf) {
        _tKf.text = lastWinBet.TotalKf.FormatKfFast();
      }

      if(_tWin) {
        _tWin.text = GameUtils.GetFormattedValueString( lastWinBet.TotalWin, Currency );
      }

      if(_winParticles) {
        _winParticles.Play();
      }
    }
  }
}
