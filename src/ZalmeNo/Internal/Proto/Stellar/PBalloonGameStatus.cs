/*
 * Protobuf enum of game response statuses, each bound to its schema name: 0 unspecified, 1 ok, 2–6
 * failure kinds, 50 auth error and 199 event.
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
  public enum PBalloonGameStatus {
    /// <summary>
    /// The zero default, so an unset status field reads as PBalloonStatusUnspecified rather than
    /// Ok.
    /// </summary>
    [pbr::OriginalName("P_BALLOON_STATUS_UNSPECIFIED")] PBalloonStatusUnspecified = 0,
    [pbr::OriginalName("P_BALLOON_STATUS_OK")] PBalloonStatusOk = 1,
    [pbr::OriginalName("P_BALLOON_STATUS_ERROR")] PBalloonStatusError = 2,
    [pbr::OriginalName("P_BALLOON_STATUS_INSUFFICIENT_BALANCE")] PBalloonStatusInsufficientBalance = 3,
    [pbr::OriginalName("P_BALLOON_STATUS_MORE_ONE_BET")] PBalloonStatusMoreOneBet = 4,
    [pbr::OriginalName("P_BALLOON_STATUS_WRONG_STATE")] PBalloonStatusWrongState = 5,
    [pbr::OriginalName("P_BALLOON_STATUS_WRONG_BET_STATE")] PBalloonStatusWrongBetState = 6,
    /// <summary>
    /// Values jump from 6 to 50 and then to 199, so a loop or range over consecutive numbers misses
    /// these two.
    /// </summary>
    [pbr::OriginalName("P_BALLOON_STATUS_AUTH_ERROR")] PBalloonStatusAuthError = 50,
    [pbr::OriginalName("P_BALLOON_STATUS_EVENT")] PBalloonStatusEvent = 199,
  }

  #endregion

}

#endregion Designer generated code
