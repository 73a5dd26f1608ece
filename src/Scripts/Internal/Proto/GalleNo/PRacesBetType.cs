/*
 * Protobuf enum of race bet types, with undefined at 0 and four kinds numbered 101 to 104, each
 * bound to its schema name.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  /// <summary>
  /// P_RACES_BET_TYPE
  /// </summary>
  public enum PRacesBetType {
    /// <summary>
    /// An unset bet type field reads as PracesBetUndefined, since proto3 defaults enums to 0.
    /// </summary>
    [pbr::OriginalName("PRacesBetUndefined")] PracesBetUndefined = 0,
    [pbr::OriginalName("PRacesBetFirstPlace")] PracesBetFirstPlace = 101,
    [pbr::OriginalName("PRacesBetFirstOrSecond")] PracesBetFirstOrSecond = 102,
    [pbr::OriginalName("PRacesBetTopThree")] PracesBetTopThree = 103,
    [pbr::OriginalName("PRacesBetExactOrder")] PracesBetExactOrder = 104,
  }

  #endregion

}

#endregion Designer generated code
