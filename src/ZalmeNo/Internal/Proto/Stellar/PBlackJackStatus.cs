/*
 * Protobuf enum of response statuses, with unspecified at 0, ok at 1 and error at 2, each tied to
 * its schema name.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ZalmeNo.Internal.Proto.Stellar {

  #region Enums
  public enum PBlackJackStatus {
    /// <summary>
    /// An unset status field reads as Unspecified, which is distinct from both Ok and Error.
    /// </summary>
    [pbr::OriginalName("P_BLACKJACK_STATUS_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("P_BLACKJACK_STATUS_OK")] Ok = 1,
    [pbr::OriginalName("P_BLACKJACK_STATUS_ERROR")] Error = 2,
  }

  #endregion

}

#endregion Designer generated code
