/*
 * Protobuf enum of game phases numbered 0 to 2, with members tied to schema names that use a
 * PHASES prefix.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  public enum PPiggyGamePhase {
    /// <summary>
    /// 0 is the default, so an absent phase field reads as SUndefined.
    /// </summary>
    [pbr::OriginalName("P_PIGGY_GAME_PHASES_UNDEFINED")] SUndefined = 0,
    [pbr::OriginalName("P_PIGGY_GAME_PHASES_READY")] SReady = 1,
    [pbr::OriginalName("P_PIGGY_GAME_PHASES_BANK_BREAK")] SBankBreak = 2,
  }

  #endregion

}

#endregion Designer generated code
