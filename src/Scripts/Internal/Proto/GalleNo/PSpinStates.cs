/*
 * Two protobuf enums, spin states numbered 0 to 2 and spin types numbered 0 to 7, with each member
 * bound to its schema name.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  public enum PSpinStates {
    [pbr::OriginalName("P_SPIN_STATES_UNDEFINED")] Undefined = 0,
    /// <summary>
    /// для игровых автоматов
    /// </summary>
    [pbr::OriginalName("P_SPIN_STATES_DONE")] Done = 1,
    /// <summary>
    /// TakeOrWait is wire value 2. Proto3 keeps any unlisted number as a raw int rather than
    /// mapping it to a member.
    /// </summary>
    [pbr::OriginalName("P_SPIN_STATES_TAKE_OR_WAIT")] TakeOrWait = 2,
  }

  /// <summary>
  /// Second enum in this block. Undefined at 0 is what an unset spin type field reads as.
  /// </summary>
  public enum PSpinType {
    [pbr::OriginalName("P_SPIN_TYPE_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("P_SPIN_TYPE_SLOT")] Slot = 1,
    [pbr::OriginalName("P_SPIN_TYPE_BINGO")] Bingo = 2,
    [pbr::OriginalName("P_SPIN_TYPE_KENO")] Keno = 3,
    [pbr::OriginalName("P_SPIN_TYPE_POKER")] Poker = 4,
    [pbr::OriginalName("P_SPIN_TYPE_NUDGE")] Nudge = 5,
    [pbr::OriginalName("P_SPIN_TYPE_CONTEST")] Contest = 6,
    [pbr::OriginalName("P_SPIN_TYPE_CONTEST_OFFSET")] ContestOffset = 7,
  }

  #endregion

}

#endregion Designer generated code
