#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  /// <summary>
  /// P_FruitSlot_PHASE
  /// </summary>
  public enum PFruitSlotGeneratorPhase {
    /// <summary>
    /// Undefined is 0, the proto3 default, so an absent phase field reads as this member.
    /// </summary>
    [pbr::OriginalName("P_FruitSlot_PHASE_UNDEFINED")] PFruitSlotPhaseUndefined = 0,
    [pbr::OriginalName("P_FruitSlot_PHASE_BET")] PFruitSlotPhaseBet = 1,
    [pbr::OriginalName("P_FruitSlot_PHASE_PLAY")] PFruitSlotPhasePlay = 2,
    [pbr::OriginalName("P_FruitSlot_PHASE_WIN")] PFruitSlotPhaseWin = 3,
    [pbr::OriginalName("P_FruitSlot_PHASE_ERROR")] PFruitSlotPhaseError = 4,
  }

  #endregion

}

#endregion Designer generated code
