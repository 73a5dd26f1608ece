/*
 * Protobuf enum of two billing behaviors, common at 0 and two-balance at 1.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ZalmeNo.Internal.Proto.Stellar {

  #region Enums
  public enum PBillingBehavior {
    /// <summary>
    /// Common is 0, so an unset behavior field reads as Common.
    /// </summary>
    [pbr::OriginalName("P_BEHAVIOR_COMMON")] PBehaviorCommon = 0,
    [pbr::OriginalName("P_BEHAVIOR_TWO_BALANCE")] PBehaviorTwoBalance = 1,
  }

  #endregion

}

#endregion Designer generated code
