/*
 * Protobuf enum of game phases numbered 0 to 4 (undefined, ready, play, win, lose), each member
 * tied to its schema name through OriginalName.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  public enum PJumperGamePhase {
    /// <summary>
    /// 0 is the proto3 default, so a missing phase field reads as Undefined.
    /// </summary>
    [pbr::OriginalName("P_JUMPER_GAME_PHASE_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("P_JUMPER_GAME_PHASE_READY")] Ready = 1,
    [pbr::OriginalName("P_JUMPER_GAME_PHASE_PLAY")] Play = 2,
    [pbr::OriginalName("P_JUMPER_GAME_PHASE_WIN")] Win = 3,
    [pbr::OriginalName("P_JUMPER_GAME_PHASE_LOSE")] Lose = 4,
  }

  #endregion

}

#endregion Designer generated code
