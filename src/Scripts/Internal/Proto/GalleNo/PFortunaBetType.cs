#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  /// <summary>
  /// P_FORTUNA_BET_TYPE
  /// </summary>
  public enum PFortunaBetType {
    /// <summary>
    /// Zero is the proto3 default, so a message whose bet type field is unset reads back as
    /// PfortunaBetZero rather than as a missing value.
    /// </summary>
    [pbr::OriginalName("PFortunaBetZero")] PfortunaBetZero = 0,
    /// <summary>
    /// Values group in tens: 101–103, 111–112, 121–122, 131–136, 141–143 and 151–152. A number
    /// outside these still parses and is kept as a raw int.
    /// </summary>
    [pbr::OriginalName("PFortunaBetThird1")] PfortunaBetThird1 = 101,
    [pbr::OriginalName("PFortunaBetThird2")] PfortunaBetThird2 = 102,
    [pbr::OriginalName("PFortunaBetThird3")] PfortunaBetThird3 = 103,
    [pbr::OriginalName("PFortunaBetOdd")] PfortunaBetOdd = 111,
    [pbr::OriginalName("PFortunaBetEven")] PfortunaBetEven = 112,
    [pbr::OriginalName("PFortunaBetRed")] PfortunaBetRed = 121,
    [pbr::OriginalName("PFortunaBetBlack")] PfortunaBetBlack = 122,
    [pbr::OriginalName("PFortunaBetSectorA")] PfortunaBetSectorA = 131,
    [pbr::OriginalName("PFortunaBetSectorB")] PfortunaBetSectorB = 132,
    [pbr::OriginalName("PFortunaBetSectorC")] PfortunaBetSectorC = 133,
    [pbr::OriginalName("PFortunaBetSectorD")] PfortunaBetSectorD = 134,
    [pbr::OriginalName("PFortunaBetSectorE")] PfortunaBetSectorE = 135,
    [pbr::OriginalName("PFortunaBetSectorF")] PfortunaBetSectorF = 136,
    [pbr::OriginalName("PFortunaBetCol1")] PfortunaBetCol1 = 141,
    [pbr::OriginalName("PFortunaBetCol2")] PfortunaBetCol2 = 142,
    [pbr::OriginalName("PFortunaBetCol3")] PfortunaBetCol3 = 143,
    [pbr::OriginalName("PFortunaBetBig")] PfortunaBetBig = 151,
    [pbr::OriginalName("PFortunaBetSmall")] PfortunaBetSmall = 152,
  }

  #endregion

}

#endregion Designer generated code
