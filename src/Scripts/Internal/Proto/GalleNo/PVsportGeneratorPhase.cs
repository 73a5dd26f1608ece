/*
 * Protobuf enum with two generator phases, Bet at 0 and Win at 1.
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
  /// Used for new vsport game
  /// </summary>
  public enum PVsportGeneratorPhase {
    /// <summary>
    /// Because it is 0, Bet is also what an unset phase field reads as.
    /// </summary>
    [pbr::OriginalName("P_VSPORT_GENERATOR_PHASE_BET")] Bet = 0,
    [pbr::OriginalName("P_VSPORT_GENERATOR_PHASE_WIN")] Win = 1,
  }

  #endregion

}

#endregion Designer generated code
