/*
 * Protobuf enum of bet types grouped in blocks of ten (101–103, 111–112, 121–122, 131–132), each
 * member tied to its schema name.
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
  /// P_PENALTY_BET_TYPE
  /// </summary>
  public enum PPenaltyBetType {
    /// <summary>
    /// Miss holds 0, the proto3 default, so an unset bet type field is read as a Miss bet rather
    /// than as an absent one.
    /// </summary>
    [pbr::OriginalName("PPenaltyBetMiss")] PpenaltyBetMiss = 0,
    /// <summary>
    /// Members within each block are consecutive: rows 101–103, parity 111–112, colors 121–122 and
    /// halves 131–132.
    /// </summary>
    [pbr::OriginalName("PPenaltyBetRowTop")] PpenaltyBetRowTop = 101,
    [pbr::OriginalName("PPenaltyBetRowMiddle")] PpenaltyBetRowMiddle = 102,
    [pbr::OriginalName("PPenaltyBetRowBottom")] PpenaltyBetRowBottom = 103,
    [pbr::OriginalName("PPenaltyBetOdd")] PpenaltyBetOdd = 111,
    [pbr::OriginalName("PPenaltyBetEven")] PpenaltyBetEven = 112,
    [pbr::OriginalName("PPenaltyBetOrange")] PpenaltyBetOrange = 121,
    [pbr::OriginalName("PPenaltyBetPurple")] PpenaltyBetPurple = 122,
    [pbr::OriginalName("PPenaltyBetHalfLeft")] PpenaltyBetHalfLeft = 131,
    [pbr::OriginalName("PPenaltyBetHalfRight")] PpenaltyBetHalfRight = 132,
  }

  #endregion

}

#endregion Designer generated code
