/*
 * Protobuf enum of round states numbered 0 to 3: unspecified, in play, lose and win.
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
  public enum PBalloonStateStatus {
    /// <summary>
    /// The schema names use mixed case, and OriginalName must keep that exact spelling for
    /// name-based parsing. Unspecified, at 0, is the unset default.
    /// </summary>
    [pbr::OriginalName("P_Balloon_STATE_STATUS_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("P_Balloon_STATE_STATUS_IN_PLAY")] InPlay = 1,
    [pbr::OriginalName("P_Balloon_STATE_STATUS_LOSE")] Lose = 2,
    [pbr::OriginalName("P_Balloon_STATE_STATUS_WIN")] Win = 3,
  }

  #endregion

}

#endregion Designer generated code
