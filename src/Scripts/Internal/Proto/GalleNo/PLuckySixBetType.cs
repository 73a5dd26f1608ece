#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  /// <summary>
  /// P_LUCKYSIX_BET_TYPE
  /// </summary>
  public enum PLuckySixBetType {
    /// <summary>
    /// This is the only zero member, so an unset bet type field reads as PluckySixBetUndefined.
    /// </summary>
    [pbr::OriginalName("PLuckySixBetUndefined")] PluckySixBetUndefined = 0,
    /// <summary>
    /// Bet types run consecutively from 101 to 111. An out-of-range wire value survives parsing as
    /// a raw int, and Enum.IsDefined returns false for it.
    /// </summary>
    [pbr::OriginalName("PLuckySixBetNumbers")] PluckySixBetNumbers = 101,
    [pbr::OriginalName("PLuckySixBetAllColors")] PluckySixBetAllColors = 102,
    [pbr::OriginalName("PLuckySixBetPreBallNumber")] PluckySixBetPreBallNumber = 103,
    [pbr::OriginalName("PLuckySixBetMostFreqColor")] PluckySixBetMostFreqColor = 104,
    [pbr::OriginalName("PLuckySixBetFirstBallColor")] PluckySixBetFirstBallColor = 105,
    [pbr::OriginalName("PLuckySixBetLastBallColor")] PluckySixBetLastBallColor = 106,
    [pbr::OriginalName("PLuckySixBetFirstEvenOdd")] PluckySixBetFirstEvenOdd = 107,
    [pbr::OriginalName("PLuckySixBetFirstUnderOver")] PluckySixBetFirstUnderOver = 108,
    [pbr::OriginalName("PLuckySixBetPreBallsEvenOdd")] PluckySixBetPreBallsEvenOdd = 109,
    [pbr::OriginalName("PLuckySixBetPreBallsSum")] PluckySixBetPreBallsSum = 110,
    [pbr::OriginalName("PLuckySixBetMoreEvenOdd")] PluckySixBetMoreEvenOdd = 111,
  }

  #endregion

}

#endregion Designer generated code
