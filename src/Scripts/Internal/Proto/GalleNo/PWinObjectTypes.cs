/*
 * Protobuf enum of win object types, with line at 0, scatter at 1 and other at 2, each tied to its
 * schema name.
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
  /// Win object types
  /// </summary>
  public enum PWinObjectTypes {
    /// <summary>
    /// Line is 0, so an unset object type field reads as a line win.
    /// </summary>
    [pbr::OriginalName("WIN_OBJECT_TYPES_LINE")] WinObjectTypesLine = 0,
    [pbr::OriginalName("WIN_OBJECT_TYPES_SCATTER")] WinObjectTypesScatter = 1,
    [pbr::OriginalName("WIN_OBJECT_TYPES_OTHER")] WinObjectTypesOther = 2,
  }

  #endregion

}

#endregion Designer generated code
