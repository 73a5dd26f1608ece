/*
 * Protobuf enum of ball colors mapped to schema names. The eight colors run from 201 to 208,
 * numerically apart from the 101–111 range of the bet types.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  public enum PLuckySixColor {
    /// <summary>
    /// Zero marks an unset color, so a field that was never written reads back as Undefined.
    /// </summary>
    [pbr::OriginalName("PLuckySixColorUndefined")] Undefined = 0,
    [pbr::OriginalName("PLuckySixColorRed")] Red = 201,
    [pbr::OriginalName("PLuckySixColorGreen")] Green = 202,
    [pbr::OriginalName("PLuckySixColorBlue")] Blue = 203,
    [pbr::OriginalName("PLuckySixColorPurple")] Purple = 204,
    [pbr::OriginalName("PLuckySixColorBrown")] Brown = 205,
    [pbr::OriginalName("PLuckySixColorYellow")] Yellow = 206,
    [pbr::OriginalName("PLuckySixColorOrange")] Orange = 207,
    [pbr::OriginalName("PLuckySixColorBlack")] Black = 208,
  }

  #endregion

}

#endregion Designer generated code
