/*
 * Protobuf enum of win bonus types, with undefined at 0 and numbered types 1 to 3.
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
  /// Win bonus types
  /// </summary>
  public enum PWinBonusTypes {
    /// <summary>
    /// The proto3 default: an unset bonus type field reads as WinBonusTypesUndefined, so it is
    /// distinct from every real type.
    /// </summary>
    [pbr::OriginalName("WIN_BONUS_TYPES_UNDEFINED")] WinBonusTypesUndefined = 0,
    [pbr::OriginalName("WIN_BONUS_TYPES_1")] WinBonusTypes1 = 1,
    [pbr::OriginalName("WIN_BONUS_TYPES_2")] WinBonusTypes2 = 2,
    [pbr::OriginalName("WIN_BONUS_TYPES_3")] WinBonusTypes3 = 3,
  }

  #endregion

}

#endregion Designer generated code
