/*
 * Protobuf enum of place phases keyed to schema names. Zero has two names, and no member takes the
 * value 1.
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
  /// P_FruitSlot_PLACE_PHASES
  /// </summary>
  public enum PFruitSlotPlacePhases {
    [pbr::OriginalName("P_FruitSlot_PLACE_PHASES_UNDEFINED")] Undefined = 0,
    /// <summary>
    /// Shares 0 with Undefined, so the two compare equal and cannot both be switch case labels.
    /// PreferredAlias = false marks this as the secondary name for 0.
    /// </summary>
    [pbr::OriginalName("P_FruitSlot_PLACE_PHASE_UNDEFINED", PreferredAlias = false)] PFruitSlotPlacePhaseUndefined = 0,
    [pbr::OriginalName("P_FruitSlot_PLACE_PHASES_BET")] Bet = 2,
    [pbr::OriginalName("P_FruitSlot_PLACE_PHASES_WIN")] Win = 3,
    [pbr::OriginalName("P_FruitSlot_PLACE_PHASES_LOSE")] Lose = 4,
  }

  #endregion

}

#endregion Designer generated code
