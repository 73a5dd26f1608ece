/*
 * Protobuf enum of bet statuses, with unspecified at 0, outcomes numbered 1 to 6, and error set
 * apart at 500.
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
  ///Aviator
  /// </summary>
  public enum PBalloonBetStatus {
    /// <summary>
    /// An unset status field reads as Unspecified.
    /// </summary>
    [pbr::OriginalName("P_BALLOON_BET_STATUS_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("P_BALLOON_BET_STATUS_ACCEPT")] Accept = 1,
    [pbr::OriginalName("P_BALLOON_BET_STATUS_CANCEL")] Cancel = 2,
    [pbr::OriginalName("P_BALLOON_BET_STATUS_WIN")] Win = 3,
    [pbr::OriginalName("P_BALLOON_BET_STATUS_LOSE")] Lose = 4,
    [pbr::OriginalName("P_BALLOON_BET_STATUS_BILLING")] Billing = 5,
    [pbr::OriginalName("P_BALLOON_BET_STATUS_REJECT")] Reject = 6,
    /// <summary>
    /// Error jumps to 500, leaving 7–499 unnamed, so a range check such as status &gt; Reject also
    /// matches Error.
    /// </summary>
    [pbr::OriginalName("P_BALLOON_BET_STATUS_ERROR")] Error = 500,
  }

  #endregion

}

#endregion Designer generated code
