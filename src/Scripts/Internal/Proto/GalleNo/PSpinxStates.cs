#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  /// <summary>
  /// для spinx игры
  /// </summary>
  public enum PSpinxStates {
    [pbr::OriginalName("P_SPINX_STATES_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("P_SPINX_STATES_READY")] Ready = 1,
    [pbr::OriginalName("P_SPINX_STATES_TAKE_OR_WAIT")] TakeOrWait = 2,
    /// <summary>
    /// WaitBalance is 3, the highest defined value, so larger numbers parse only as raw ints.
    /// </summary>
    [pbr::OriginalName("P_SPINX_STATES_WAIT_BALANCE")] WaitBalance = 3,
  }

  #endregion

}

#endregion Designer generated code
