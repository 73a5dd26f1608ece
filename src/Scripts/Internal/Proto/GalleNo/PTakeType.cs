/*
 * Protobuf enum of take types numbered 0 to 4, each bound to its schema name through OriginalName.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  public enum PTakeType {
    /// <summary>
    /// Basic holds 0, so an unset take type field reads as Basic rather than as an undefined value.
    /// </summary>
    [pbr::OriginalName("P_TAKE_TYPE_BASIC")] Basic = 0,
    [pbr::OriginalName("P_TAKE_TYPE_OFFSET")] Offset = 1,
    [pbr::OriginalName("P_TAKE_TYPE_MULTIWIN")] Multiwin = 2,
    [pbr::OriginalName("P_TAKE_TYPE_SERIES")] Series = 3,
    [pbr::OriginalName("P_TAKE_TYPE_BANK")] Bank = 4,
  }

  #endregion

}

#endregion Designer generated code
