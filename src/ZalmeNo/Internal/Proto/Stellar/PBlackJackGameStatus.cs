/*
 * Protobuf enum of round statuses numbered 0 to 4: undefined, bet, deal, play and win.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ZalmeNo.Internal.Proto.Stellar {

  #region Enums
  /// <summary>
  ///BlackJack
  /// </summary>
  public enum PBlackJackGameStatus {
    /// <summary>
    /// Undefined is 0, the value an unset status field reads as.
    /// </summary>
    [pbr::OriginalName("P_BLACKJACK_STATUS_UNDEFINED")] PBlackjackStatusUndefined = 0,
    [pbr::OriginalName("P_BLACKJACK_STATUS_BET")] PBlackjackStatusBet = 1,
    /// <summary>
    /// Раздача карт
    /// </summary>
    [pbr::OriginalName("P_BLACKJACK_STATUS_DEAL")] PBlackjackStatusDeal = 2,
    /// <summary>
    /// Values rise in declaration order, so a comparison such as status &gt;= PBlackjackStatusPlay
    /// covers both play and win.
    /// </summary>
    [pbr::OriginalName("P_BLACKJACK_STATUS_PLAY")] PBlackjackStatusPlay = 3,
    [pbr::OriginalName("P_BLACKJACK_STATUS_WIN")] PBlackjackStatusWin = 4,
  }

  #endregion

}

#endregion Designer generated code
