/*
 * Builds the protobuf file descriptor for the cashdesk schema, once per process on first use, and
 * binds its message types to their .NET classes and parsers. The static constructor decodes an
 * embedded serialized descriptor, resolves it against the descriptors of the nine schema files it
 * depends on, and registers seven message classes with their property names. After that,
 * Descriptor returns the finished object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace SolreTec.Internal.Proto.GalleNo {

  /// <summary>Holder for reflection information generated from GalleNo_cashdesk.proto</summary>
  public static partial class GalleNoCashdeskReflection {

    #region Descriptor
    /// <summary>
    /// Returns the descriptor set by the static constructor, which the runtime always runs before
    /// this getter is first reached, so callers never see it unset.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Written only in the static constructor; there is no other assignment.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain; if it throws, later uses of this class fail with a
    /// TypeInitializationException.
    /// </summary>
    static GalleNoCashdeskReflection() {
      // The Base64 chunks are joined in the order given and decoded into the serialized descriptor
      // bytes, so any change to a chunk or to their order breaks decoding or the later parse.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlTdGVsbGFyV2ViX2Nhc2hkZXNrLnByb3RvEhpjb20uU3RlbGxhckFwcHMu",
            "U3RlbGxhcldlYhojU3RlbGxhcldlYl92c3BvcnRfbW9kdWxlX2tlbm8ucHJv",
            "dG8aJlN0ZWxsYXJXZWJfdnNwb3J0X21vZHVsZV9wZW5hbHR5LnByb3RvGiZT",
            "dGVsbGFyV2ViX3ZzcG9ydF9tb2R1bGVfZm9ydHVuYS5wcm90bxokU3RlbGxh",
            "cldlYl92c3BvcnRfbW9kdWxlX2JhbGxzLnByb3RvGiRTdGVsbGFyV2ViX3Zz",
            "cG9ydF9tb2R1bGVfcmFjZXMucHJvdG8aKFN0ZWxsYXJXZWJfdnNwb3J0X21v",
            "ZHVsZV9sdWNreV9zaXgucHJvdG8aHlN0ZWxsYXJXZWJfbW9kdWxlX3JvY2tl",
            "dC5wcm90bxoXU3RlbGxhcldlYl9jb21tb24ucHJvdG8aFVN0ZWxsYXJXZWJf",
            "bWFpbi5wcm90byLVAgoWUENhc2hkZXNrTW9kdWxlUmVxdWVzdBILCgN0cngY",
            "ASABKAkSDwoHYmlsbGluZxgCIAEoCRINCgV0b2tlbhgDIAEoCRIOCgZtb2R1",
            "bGUYBCABKAkSDAoEZ2FtZRgFIAEoCRIOCgZtZXRob2QYBiABKAkSCwoDYmV0",
            "GAcgASgNEhAKCGN1cnJlbmN5GAggASgJEhIKCnJlY2VpcHRfaWQYFCABKAkS",
            "DgoGYmV0X2lkGBUgASgFEg8KB3RhcmdldHMYFiADKAMSEwoLcm91bmRfc2hp",
            "ZnQYFyABKA0SCwoDcGluGBggASgJElMKD2hpc3RvcnlfcmVxdWVzdBgZIAEo",
            "CzI6LmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBDYXNoZGVza1JlY2Vp",
            "cHRIaXN0b3J5UmVxdWVzdBIVCg1wcmludGVyX3Rva2VuGBogASgJIugHChdQ",
            "Q2FzaGRlc2tNb2R1bGVSZXNwb25zZRILCgN0cngYASABKAkSDAoEY29kZRgC",
            "IAEoDRINCgVlcnJvchgDIAEoCRIyCgR0aW1lGAogASgLMiQuY29tLlN0ZWxs",
            "YXJBcHBzLlN0ZWxsYXJXZWIuUFdlYlRpbWUSNwoEaW5mbxgLIAEoCzIpLmNv",
            "bS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBDYXNoZGVza0luZm8SEwoLc2Vy",
            "dmVyX3RpbWUYDyABKAMSGwoTcmVxdWVzdF9kdXJhdGlvbl9tcxgQIAEoBBJC",
            "Cg5sb2NhbF9qYWNrcG90cxgRIAEoCzIqLmNvbS5TdGVsbGFyQXBwcy5TdGVs",
            "bGFyV2ViLlBMb2NhbEphY2twb3RzEkoKDmdlbmVyYXRvcl9pbmZvGBIgASgL",
            "MjIuY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUENhc2hkZXNrR2VuZXJh",
            "dG9ySW5mbxJKChJjb21tdW5pdHlfamFja3BvdHMYEyABKAsyLi5jb20uU3Rl",
            "bGxhckFwcHMuU3RlbGxhcldlYi5QQ29tbXVuaXR5SmFja3BvdHMSPwoEa2Vu",
            "bxgUIAEoCzIxLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBLZW5vQ2Fz",
            "aGRlc2tSZXNwb25zZRJFCgdwZW5hbHR5GBUgASgLMjQuY29tLlN0ZWxsYXJB",
            "cHBzLlN0ZWxsYXJXZWIuUFBlbmFsdHlDYXNoZGVza1Jlc3BvbnNlEkUKB2Zv",
            "cnR1bmEYFiABKAsyNC5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QRm9y",
            "dHVuYUNhc2hkZXNrUmVzcG9uc2USQQoFYmFsbHMYFyABKAsyMi5jb20uU3Rl",
            "bGxhckFwcHMuU3RlbGxhcldlYi5QQmFsbHNDYXNoZGVza1Jlc3BvbnNlEkEK",
            "BXJhY2VzGBggASgLMjIuY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUFJh",
            "Y2VzQ2FzaGRlc2tSZXNwb25zZRJICglsdWNreV9zaXgYGSABKAsyNS5jb20u",
            "U3RlbGxhckFwcHMuU3RlbGxhcldlYi5QTHVja3lTaXhDYXNoZGVza1Jlc3Bv",
            "bnNlEkMKBnJvY2tldBgaIAEoCzIzLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFy",
            "V2ViLlBSb2NrZXRDYXNoZGVza1Jlc3BvbnNlEkQKB2hpc3RvcnkYKCABKAsy",
            "My5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QQ2FzaGRlc2tSZWNlaXB0",
            "SGlzdG9yeSI8Cg1QQ2FzaGRlc2tJbmZvEhUKDWZsb2F0X2JhbGFuY2UYCiAB",
            "KAMSFAoMamFja3BvdF9rZXlzGAsgAygJIjIKFlBDYXNoZGVza0dlbmVyYXRv",
            "ckluZm8SGAoQZ2VuZXJhdG9yX3dzX3VybBgBIAEoCSI/Ch5QQ2FzaGRlc2tS",
            "ZWNlaXB0SGlzdG9yeVJlcXVlc3QSDQoFbGltaXQYASABKAUSDgoGb2Zmc2V0",
            "GAIgASgFImwKF1BDYXNoZGVza1JlY2VpcHRIaXN0b3J5EhMKC3RvdGFsX2Nv",
            "dW50GAEgASgDEjwKB3BheW91dHMYAiADKAsyKy5jb20uU3RlbGxhckFwcHMu",
            "U3RlbGxhcldlYi5QQ2FzaGRlc2tQYXlvdXQibAoPUENhc2hkZXNrUGF5b3V0",
            "EhEKCXBheW91dF9pZBgBIAEoCRISCgpyZWNlaXB0X2lkGAIgASgJEg8KB2Jl",
            "dF9pZHMYAyADKAUSDgoGYW1vdW50GAQgASgDEhEKCXRpbWVzdGFtcBgFIAEo",
            "A0JGChpjb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYlABqgIlU3RlbGxhckFw",
            "cHMuSW50ZXJuYWwuUHJvdG8uU3RlbGxhcldlYmIGcHJvdG8z"));
      // Reading each dependency's Descriptor triggers that class's own static setup first, so
      // imported types resolve before this file's do. In the outer type info, the two nulls
      // register no file-level enums or extensions. Each inner entry ties one message class and
      // its Parser to a descriptor message by position, and its name array maps properties to
      // fields by position, for example 15 names for the request and 18 for the response. The
      // trailing nulls register no oneofs, nested enums, extensions or nested types for that
      // message.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleKenoReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModulePenaltyReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleFortunaReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleBallsReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleRacesReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleLuckySixReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleRocketReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoCommonReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoMainReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PCashdeskModuleRequest), global::SolreTec.Internal.Proto.GalleNo.PCashdeskModuleRequest.Parser, new[]{ "Trx", "Billing", "Token", "Module", "Game", "Method", "Bet", "Currency", "ReceiptId", "BetId", "Targets", "RoundShift", "Pin", "HistoryRequest", "PrinterToken" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PCashdeskModuleResponse), global::SolreTec.Internal.Proto.GalleNo.PCashdeskModuleResponse.Parser, new[]{ "Trx", "Code", "Error", "Time", "Info", "ServerTime", "RequestDurationMs", "LocalJackpots", "GeneratorInfo", "CommunityJackpots", "Keno", "Penalty", "Fortuna", "Balls", "Races", "LuckySix", "Rocket", "History" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PCashdeskInfo), global::SolreTec.Internal.Proto.GalleNo.PCashdeskInfo.Parser, new[]{ "FloatBalance", "JackpotKeys" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PCashdeskGeneratorInfo), global::SolreTec.Internal.Proto.GalleNo.PCashdeskGeneratorInfo.Parser, new[]{ "GeneratorWsUrl" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PCashdeskReceiptHistoryRequest), global::SolreTec.Internal.Proto.GalleNo.PCashdeskReceiptHistoryRequest.Parser, new[]{ "Limit", "Offset" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PCashdeskReceiptHistory), global::SolreTec.Internal.Proto.GalleNo.PCashdeskReceiptHistory.Parser, new[]{ "TotalCount", "Payouts" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayout), global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayout.Parser, new[]{ "PayoutId", "ReceiptId", "BetIds", "Amount", "Timestamp" }, null, null, null, null)
          }));
    }
    #endregion

  }

}

#endregion Messages
#endregion Designer generated code
