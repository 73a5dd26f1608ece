/*
 * Protobuf enum of web info options numbered 0 to 4, each bound to its schema name.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Enums
  public enum PWebInfoOptions {
    /// <summary>
    /// Undefined at 0 is the default read for an unset option field.
    /// </summary>
    [pbr::OriginalName("P_WEB_INFO_OPTIONS_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("P_WEB_INFO_OPTIONS_SHOW_DISCLAIMER")] ShowDisclaimer = 1,
    [pbr::OriginalName("P_WEB_INFO_OPTIONS_DISABLE_LOGO")] DisableLogo = 2,
    [pbr::OriginalName("P_WEB_INFO_OPTIONS_IS_LIGHT_BLOCK_HOME_PLAY")] IsLightBlockHomePlay = 3,
    /// <summary>
    /// OriginalName must match the schema spelling exactly, including its lowercase letter, for
    /// name-based parsing to find this member.
    /// </summary>
    [pbr::OriginalName("P_WEB_INFO_OPTIONS_IS_HARDx_BLOCK_HOME_PLAY")] IsHardxBlockHomePlay = 4,
  }

  #endregion

}

#endregion Designer generated code
