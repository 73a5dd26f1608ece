/*
 * Plinko player income view that uses balance offset type 4 and reports the total score through
 * the "OnNewWinData" model event.
 */
using SolreTec.Common.GameComponents.Players;

namespace SolreTec.Plinko.Views.PlayerPanel {
  public class PlinkoPlayerIncomeView : PlayerIncomeView {
    protected override int BalanceOffsetType => 4;

    protected override void SendTotalGotScoreEvent( long totalGotScore ) {
      Model.EventManager.Invoke( "OnNewWinData", totalGotScore );
    }
  }
}
