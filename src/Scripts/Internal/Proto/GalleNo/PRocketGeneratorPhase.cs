/*
 * Protobuf enum of generator phases numbered 0 to 4, with two names sharing the value 0.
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
  /// P_ROCKET_PHASE
  /// </summary>
  public enum PRocketGeneratorPhase {
    [pbr::OriginalName("P_ROCKET_PHASE_UNDEFINED")] PRocketPhaseUndefined = 0,
    /// <summary>
    /// Unknown equals PRocketPhaseUndefined, and PreferredAlias = false makes UNKNOWN the secondary
    /// name. A switch cannot list both, and Enum.ToString on 0 may return either name.
    /// </summary>
    [pbr::OriginalName("UNKNOWN", PreferredAlias = false)] Unknown = 0,
    [pbr::OriginalName("P_ROCKET_PHASE_BET")] PRocketPhaseBet = 1,
    [pbr::OriginalName("P_ROCKET_PHASE_PLAY")] PRocketPhasePlay = 2,
    [pbr::OriginalName("P_ROCKET_PHASE_WIN")] PRocketPhaseWin = 3,
    [pbr::OriginalName("P_ROCKET_PHASE_ERROR")] PRocketPhaseError = 4,
  }

  #endregion

}

#endregion Designer generated code
