/*
 * Protobuf enum of bet phases numbered 0 to 2 and tied to schema names.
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
  /// P_VSPORT_BET_PHASE
  /// </summary>
  public enum PVsportBetPhase {
    /// <summary>
    /// Pending is 0, so a bet whose phase field is unset reads as Pending, and Lose and Taken must
    /// be set explicitly.
    /// </summary>
    [pbr::OriginalName("P_VSPORT_BET_PHASE_PENDING")] Pending = 0,
    [pbr::OriginalName("P_VSPORT_BET_PHASE_LOSE")] Lose = 1,
    [pbr::OriginalName("P_VSPORT_BET_PHASE_TAKEN")] Taken = 2,
  }

  #endregion

}

#endregion Designer generated code
