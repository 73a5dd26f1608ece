/*
 * Protobuf enum of place statuses with two names for 0, plus the values 1 and 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  public enum PPiggyPlaceStatus {
    [pbr::OriginalName("P_PIGGY_PLACE_STATUS_UNDEFINED")] Undefined = 0,
    /// <summary>
    /// This alias has the same value as Undefined. PreferredAlias = false marks it as the secondary
    /// name for 0, and because the two compare equal, only one may appear as a switch case.
    /// </summary>
    [pbr::OriginalName("PIGGY_PLACE_STATUS_UNSPECIFIED", PreferredAlias = false)] PIGGY_PLACE_STATUS_UNSPECIFIED = 0,
    [pbr::OriginalName("P_PIGGY_PLACE_STATUS_INCOMPLETE")] Incomplete = 1,
    [pbr::OriginalName("P_PIGGY_PLACE_STATUS_COMPLETE")] Complete = 2,
  }

  #endregion

}

#endregion Designer generated code
