/*
 * Fills one row of the last-bets list from a LastBetStatisticalData item. A regular bet shows its
 * stake, multiplier and profit. Jackpot, global jackpot and final bonus entries hide the stake and
 * multiplier and show a localized label and the payout instead. Money values arrive as integer
 * hundredths and are printed with two decimals. The pooled list matches rows to items by their
 * Guid.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Translation;
using org.ElvoMex.Tools.Lists;
using SolreTec.Plinko.Data;
using TMPro;
using UnityEngine;
namespace SolreTec.Plinko.Views.LastBets {
  public class LastBetsPlate : ASimplePoolableLinkedItem<LastBetStatisticalData> {
    [SerializeField] private TMP_Text _timeText;
    [SerializeField] private TMP_Text _betText;
    [SerializeField] private TMP_Text _payKfText;
    [SerializeField] private TMP_Text _profitText;
    [SerializeField] private TMP_Text _typeText;
    [SerializeField] private Color _profitPositiveTextColor;
    [SerializeField] private Color _profitNegativeTextColor;
    [SerializeField] private Color _profitBaseTextColor;
    public override void SetData( LastBetStatisticalData data, int index ) {
      Data = data;
      // "hh" is the 12-hour clock format, so 13:05:00 and 01:05:00 print the same text.
      _timeText.text = Data.Time.ToString( "hh:mm:ss" );

      switch(data.Type) {
        case ELastBetDataType.BET: {
          _typeText.gameObject.SetActive( false );
          _betText.gameObject.SetActive( true );
          _payKfText.gameObject.SetActive( true );

          // Stakes are stored in hundredths, so a Bet of 1250 prints as "12.50".
          _betText.text = $"{Data.Bet / 100.0:F2}";
          if(data.OnEnd) {
            _payKfText.text = Data.PayKf.FormatKfFast();
            // Profit is printed without a sign, so win or loss is shown only by the color. That
            // color is chosen from PayKf rather than from Profit.
            _profitText.text = $"{System.Math.Abs( Data.Profit ) / 100.0:F2}";
            _profitText.color = Data.PayKf > 0 ? _profitPositiveTextColor : _profitNegativeTextColor;
          } else {
            // The bet has not ended yet, so there is no multiplier or profit to show: both get
            // placeholders and the neutral color.
            _payKfText.text = "-";
            _profitText.text = "-";
            _profitText.color = _profitBaseTextColor;
          }
          break;
        }
        case ELastBetDataType.JP:
        case ELastBetDataType.FINAL:
        case ELastBetDataType.GLOBAL_JP: {
          _typeText.gameObject.SetActive( true );
          _betText.gameObject.SetActive( false );
          _payKfText.gameObject.SetActive( false );

          if(data.Type == ELastBetDataType.JP) {
            _typeText.text = Text.Get( "app.game.jackpot" );
          } else if(data.Type == ELastBetDataType.GLOBAL_JP) {
            _typeText.text = Text.Get( "app.game.global_jackpot" );
          } else if(data.Type == ELastBetDataType.FINAL) {
            _typeText.text = Text.Get( "app.game.final_bonus" );
          }

          // Bonus entries always use the positive color, and their profit is printed unsigned like
          // a bet's.
          _profitText.text = $"{System.Math.Abs( Data.Profit ) / 100.0:F2}";
          _profitText.color = _profitPositiveTextColor;
          break;
        }
      }
    }

    /// <summary>
    /// Two items count as the same row when their Guids match, even if their other fields have
    /// changed.
    /// </summary>
    public override bool EqualsItem( LastBetStatisticalData data ) {
      return Data.Guid == data.Guid;
    }
  }
}
