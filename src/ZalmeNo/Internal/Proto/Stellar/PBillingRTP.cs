/*
 * Protobuf enum of RTP levels numbered 0 to 4, each bound to its schema name.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ZalmeNo.Internal.Proto.Stellar {

  #region Enums
  public enum PBillingRTP {
    [pbr::OriginalName("P_BILLING_RTP_DEFAULT")] Default = 0,
    /// <summary>
    /// Values follow schema order, not level order (Low 1, Height 2, ExtraLow 3, UltraLow 4), so
    /// numeric comparison does not rank the levels.
    /// </summary>
    [pbr::OriginalName("P_BILLING_RTP_LOW")] Low = 1,
    [pbr::OriginalName("P_BILLING_RTP_HEIGHT")] Height = 2,
    [pbr::OriginalName("P_BILLING_RTP_EXTRA_LOW")] ExtraLow = 3,
    [pbr::OriginalName("P_BILLING_RTP_ULTRA_LOW")] UltraLow = 4,
  }

  #endregion

}

#endregion Designer generated code
