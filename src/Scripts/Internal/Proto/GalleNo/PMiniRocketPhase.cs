#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  /// <summary>
  /// P_MINI_ROCKET_PHASE
  /// </summary>
  public enum PMiniRocketPhase {
    [pbr::OriginalName("P_MINI_ROCKET_PHASE_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("P_MINI_ROCKET_PHASE_BET")] Bet = 1,
    [pbr::OriginalName("P_MINI_ROCKET_PHASE_PLAY")] Play = 2,
    [pbr::OriginalName("P_MINI_ROCKET_PHASE_WIN")] Win = 3,
    /// <summary>
    /// AutoWin is its own wire value, 4, distinct from Win's 3. A switch that handles only Win does
    /// not catch it, and it falls to the default branch.
    /// </summary>
    [pbr::OriginalName("P_MINI_ROCKET_PHASE_AUTO_WIN")] AutoWin = 4,
    [pbr::OriginalName("P_MINI_ROCKET_PHASE_ERROR")] Error = 5,
  }

  #endregion

}

#endregion Designer generated code
