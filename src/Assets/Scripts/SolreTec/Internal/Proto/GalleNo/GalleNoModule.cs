#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  /// <summary>Holder for reflection information generated from GalleNo_module.proto</summary>
  public static class GalleNoModuleReflection {
    #region Descriptor
    /// <summary>File descriptor for GalleNo_module.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the cached descriptor without rebuilding it. Reading this property is what first
      // triggers the static constructor, so the value is fully linked by the time it comes back.
      // If the constructor threw, every read here throws a TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor assigns this field, and it does so exactly once. Because the
    /// getter cannot run until that constructor has finished, callers never see it unset. Nothing
    /// else writes it, so all readers in the process share the same FileDescriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this static constructor once per application domain and blocks other
    /// threads until it finishes, so concurrent first reads of Descriptor do not need their own
    /// locking. Any exception thrown here, such as a FormatException from bad Base64 or a
    /// dependency mismatch in FromGeneratedCode, leaves the type permanently unusable for the rest
    /// of the process.
    /// </summary>
    static GalleNoModuleReflection() {
      // string.Concat joins the pieces in the order written before decoding. The split across
      // lines only keeps the source readable; the pieces must stay whole and in sequence, because
      // reordering or editing any of them changes the serialized descriptor. Each full piece is 60
      // Base64 characters, which is 60 × 6 = 360 bits, so it decodes to exactly 45 bytes. Only the
      // final short piece carries the end of the data. FromBase64String throws a FormatException
      // if a character or the total length is not valid Base64.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChdTdGVsbGFyV2ViX21vZHVsZS5wcm90bxIaY29tLlN0ZWxsYXJBcHBzLlN0",
            "ZWxsYXJXZWIaF1N0ZWxsYXJXZWJfY29tbW9uLnByb3RvGh1TdGVsbGFyV2Vi",
            "X21vZHVsZV9zcGlueC5wcm90bxoeU3RlbGxhcldlYl9tb2R1bGVfcm9ja2V0",
            "LnByb3RvGh1TdGVsbGFyV2ViX21vZHVsZV9waWdneS5wcm90bxoeU3RlbGxh",
            "cldlYl9tb2R1bGVfcGxpbmtvLnByb3RvGh5TdGVsbGFyV2ViX21vZHVsZV9q",
            "dW1wZXIucHJvdG8aJlN0ZWxsYXJXZWJfdnNwb3J0X21vZHVsZV9wZW5hbHR5",
            "LnByb3RvGiNTdGVsbGFyV2ViX3ZzcG9ydF9tb2R1bGVfa2Vuby5wcm90bxok",
            "U3RlbGxhcldlYl92c3BvcnRfbW9kdWxlX2JhbGxzLnByb3RvGiRTdGVsbGFy",
            "V2ViX3ZzcG9ydF9tb2R1bGVfcmFjZXMucHJvdG8aJlN0ZWxsYXJXZWJfdnNw",
            "b3J0X21vZHVsZV9mb3J0dW5hLnByb3RvGihTdGVsbGFyV2ViX3ZzcG9ydF9t",
            "b2R1bGVfbHVja3lfc2l4LnByb3RvGiNTdGVsbGFyV2ViX21vZHVsZV9taW5p",
            "X3JvY2tldC5wcm90bxodU3RlbGxhcldlYl9tb2R1bGVfbG9iYnkucHJvdG8i",
            "/gcKDFBNb2R1bGVTdGF0ZRILCgNrZXkYASABKAkSEAoIaXNfZGlydHkYAiAB",
            "KAgSRgoNZmluYWxfYm9udXNlcxgIIAEoCzIvLmNvbS5TdGVsbGFyQXBwcy5T",
            "dGVsbGFyV2ViLlBNb2R1bGVGaW5hbEJvbnVzZXMSQgoIamFja3BvdHMYCSAB",
            "KAsyMC5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QTW9kdWxlSmFja3Bv",
            "dHNTdGF0ZRI9CgZzcGluX3gYCiABKAsyLS5jb20uU3RlbGxhckFwcHMuU3Rl",
            "bGxhcldlYi5QTW9kdWxlU3BpbnhTdGF0ZRI+CgZyb2NrZXQYFCABKAsyLi5j",
            "b20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QTW9kdWxlUm9ja2V0U3RhdGUS",
            "QAoHcGVuYWx0eRgVIAEoCzIvLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2Vi",
            "LlBNb2R1bGVQZW5hbHR5U3RhdGUSOgoEa2VubxgWIAEoCzIsLmNvbS5TdGVs",
            "bGFyQXBwcy5TdGVsbGFyV2ViLlBNb2R1bGVLZW5vU3RhdGUSPAoFYmFsbHMY",
            "FyABKAsyLS5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QTW9kdWxlQmFs",
            "bHNTdGF0ZRI8CgVyYWNlcxgYIAEoCzItLmNvbS5TdGVsbGFyQXBwcy5TdGVs",
            "bGFyV2ViLlBNb2R1bGVSYWNlc1N0YXRlEkAKB2ZvcnR1bmEYGSABKAsyLy5j",
            "b20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QTW9kdWxlRm9ydHVuYVN0YXRl",
            "EkMKCWx1Y2t5X3NpeBgaIAEoCzIwLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFy",
            "V2ViLlBNb2R1bGVMdWNreVNpeFN0YXRlEjwKBXBpZ2d5GBsgASgLMi0uY29t",
            "LlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUE1vZHVsZVBpZ2d5U3RhdGUSPgoG",
            "cGxpbmtvGBwgASgLMi4uY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUE1v",
            "ZHVsZVBsaW5rb1N0YXRlEjwKBWxvYmJ5GB0gASgLMi0uY29tLlN0ZWxsYXJB",
            "cHBzLlN0ZWxsYXJXZWIuUE1vZHVsZUxvYmJ5U3RhdGUSPgoGanVtcGVyGB4g",
            "ASgLMi4uY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUE1vZHVsZUp1bXBl",
            "clN0YXRlEkcKC21pbmlfcm9ja2V0GB8gASgLMjIuY29tLlN0ZWxsYXJBcHBz",
            "LlN0ZWxsYXJXZWIuUE1vZHVsZU1pbmlSb2NrZXRTdGF0ZSJZChRQTW9kdWxl",
            "SmFja3BvdHNTdGF0ZRJBCghqYWNrcG90cxgBIAMoCzIvLmNvbS5TdGVsbGFy",
            "QXBwcy5TdGVsbGFyV2ViLlBNb2R1bGVKYWNrcG90U3RhdGUiRQoTUE1vZHVs",
            "ZUphY2twb3RTdGF0ZRIKCgJpZBgBIAEoBBIOCgZib3JkZXIYAiABKAMSEgoK",
            "YWNjdW11bGF0ZRgDIAEoAiJwChNQTW9kdWxlRmluYWxCb251c2VzEkQKDWZp",
            "bmFsX2JvbnVzZXMYASADKAsyLS5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldl",
            "Yi5QTW9kdWxlRmluYWxCb251cxITCgtsYXN0X3VwZGF0ZRgCIAEoAyI2ChFQ",
            "TW9kdWxlRmluYWxCb251cxINCgVwbGFjZRgBIAEoDRISCgp0b3RhbF9sb3Nl",
            "GAMgASgDIkIKHlBNb2R1bGVGaW5hbEJvbnVzQ29uZmlndXJhdGlvbhIPCgdt",
            "aW5fYmV0GAEgASgNEg8KB3BlcmNlbnQYAiABKA0i2gMKFFBDYXNoZGVza01v",
            "ZHVsZVN0YXRlEgsKA2tleRgBIAEoCRIQCghpc19kaXJ0eRgCIAEoCBI2CgRr",
            "ZW5vGAogASgLMiguY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUEtlbm9S",
            "ZWNlaXB0EjwKB3BlbmFsdHkYCyABKAsyKy5jb20uU3RlbGxhckFwcHMuU3Rl",
            "bGxhcldlYi5QUGVuYWx0eVJlY2VpcHQSPAoHZm9ydHVuYRgMIAEoCzIrLmNv",
            "bS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBGb3J0dW5hUmVjZWlwdBI4CgVi",
            "YWxscxgNIAEoCzIpLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBCYWxs",
            "c1JlY2VpcHQSOAoFcmFjZXMYDiABKAsyKS5jb20uU3RlbGxhckFwcHMuU3Rl",
            "bGxhcldlYi5QUmFjZXNSZWNlaXB0Ej8KCWx1Y2t5X3NpeBgPIAEoCzIsLmNv",
            "bS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBMdWNreVNpeFJlY2VpcHQSOgoG",
            "cm9ja2V0GBAgASgLMiouY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUFJv",
            "Y2tldFJlY2VpcHQicgoaUE1vZHVsZVZzcG9ydENvbmZpZ3VyYXRpb24SDAoE",
            "YmV0cxgBIAMoBBIPCgdtYXhfd2luGAIgASgEEjUKB2Zvcm1hdHMYAyABKAsy",
            "JC5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QRm9ybWF0cyL8CQoUUE1v",
            "ZHVsZUNvbmZpZ3VyYXRpb24SDAoEaGFzaBgBIAEoCRI1Cgdmb3JtYXRzGAIg",
            "ASgLMiQuY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUEZvcm1hdHMSEAoI",
            "bG9nb191cmwYAyABKAkSEgoKYmFubmVyX3VybBgEIAEoCRIQCghsYW5ndWFn",
            "ZRgFIAEoCRIPCgdqcF9rZXlzGAYgAygJEkQKCGphY2twb3RzGAcgASgLMjIu",
            "Y29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUEphY2twb3RDb25maWd1cmF0",
            "aW9ucxIOCgZwcmVzZXQYCCABKAkSEgoKYWNjb3VudF9pZBgJIAEoBBIdChVj",
            "b25maWd1cmF0aW9uX3NlcnZpY2UYCiABKAkSRQoGc3Bpbl94GBMgASgLMjUu",
            "Y29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUE1vZHVsZVNwaW54Q29uZmln",
            "dXJhdGlvbhJGCgZyb2NrZXQYFCABKAsyNi5jb20uU3RlbGxhckFwcHMuU3Rl",
            "bGxhcldlYi5QTW9kdWxlUm9ja2V0Q29uZmlndXJhdGlvbhJFCgViYWxscxgV",
            "IAEoCzI2LmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBNb2R1bGVWc3Bv",
            "cnRDb25maWd1cmF0aW9uEkQKBGtlbm8YFiABKAsyNi5jb20uU3RlbGxhckFw",
            "cHMuU3RlbGxhcldlYi5QTW9kdWxlVnNwb3J0Q29uZmlndXJhdGlvbhJHCgdw",
            "ZW5hbHR5GBcgASgLMjYuY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUE1v",
            "ZHVsZVZzcG9ydENvbmZpZ3VyYXRpb24SRQoFcmFjZXMYGCABKAsyNi5jb20u",
            "U3RlbGxhckFwcHMuU3RlbGxhcldlYi5QTW9kdWxlVnNwb3J0Q29uZmlndXJh",
            "dGlvbhJHCgdmb3J0dW5hGBkgASgLMjYuY29tLlN0ZWxsYXJBcHBzLlN0ZWxs",
            "YXJXZWIuUE1vZHVsZVZzcG9ydENvbmZpZ3VyYXRpb24SSQoJbHVja3lfc2l4",
            "GBogASgLMjYuY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUE1vZHVsZVZz",
            "cG9ydENvbmZpZ3VyYXRpb24SRAoFcGlnZ3kYGyABKAsyNS5jb20uU3RlbGxh",
            "ckFwcHMuU3RlbGxhcldlYi5QTW9kdWxlUGlnZ3lDb25maWd1cmF0aW9uEkYK",
            "BnBsaW5rbxgcIAEoCzI2LmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBN",
            "b2R1bGVQbGlua29Db25maWd1cmF0aW9uEkYKBmp1bXBlchgdIAEoCzI2LmNv",
            "bS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBNb2R1bGVKdW1wZXJDb25maWd1",
            "cmF0aW9uEk8KC21pbmlfcm9ja2V0GCAgASgLMjouY29tLlN0ZWxsYXJBcHBz",
            "LlN0ZWxsYXJXZWIuUE1vZHVsZU1pbmlSb2NrZXRDb25maWd1cmF0aW9uEjAK",
            "BWZsYWdzGB4gAygLMiEuY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuRmxh",
            "Z3MSNAoHb3B0aW9ucxgfIAMoCzIjLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFy",
            "V2ViLk9wdGlvbnMiLQodUE1vZHVsZUdlbmVyYXRvckNvbmZpZ3VyYXRpb24S",
            "DAoEaGFzaBgBIAEoCUJGChpjb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYlAB",
            "qgIlU3RlbGxhckFwcHMuSW50ZXJuYWwuUHJvdG8uU3RlbGxhcldlYmIGcHJv",
            "dG8z"));
      // The first array lists imported file descriptors. Reading each Descriptor property runs
      // that file's own static constructor first, so every dependency is built before this file is
      // linked. The library checks this list against the imports recorded in the decoded bytes,
      // and a mismatch in order or names throws. In the outer GeneratedClrTypeInfo, the two nulls
      // mean the file declares no top-level enums or extensions. The inner array is matched by
      // position to the ten message types in the descriptor, so its order must follow the order of
      // the messages in the schema. In each entry, the string array names the C# properties in
      // field order; for example, PModuleState lists seventeen names for seventeen fields. The
      // four trailing nulls mean the message has no oneofs, nested enums, extensions or nested
      // messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::SolreTec.Internal.Proto.GalleNo.GalleNoCommonReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleSpinxReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleRocketReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoModulePiggyReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoModulePlinkoReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleJumperReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModulePenaltyReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleKenoReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleBallsReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleRacesReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleFortunaReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleLuckySixReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleMiniRocketReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleLobbyReflection.Descriptor },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleState), global::SolreTec.Internal.Proto.GalleNo.PModuleState.Parser, new[]{ "Key", "IsDirty", "FinalBonuses", "Jackpots", "SpinX", "Rocket", "Penalty", "Keno", "Balls", "Races", "Fortuna", "LuckySix", "Piggy", "Plinko", "Lobby", "Jumper", "MiniRocket" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleJackpotsState), global::SolreTec.Internal.Proto.GalleNo.PModuleJackpotsState.Parser, new[]{ "Jackpots" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleJackpotState), global::SolreTec.Internal.Proto.GalleNo.PModuleJackpotState.Parser, new[]{ "Id", "Border", "Accumulate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleFinalBonuses), global::SolreTec.Internal.Proto.GalleNo.PModuleFinalBonuses.Parser, new[]{ "FinalBonuses", "LastUpdate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleFinalBonus), global::SolreTec.Internal.Proto.GalleNo.PModuleFinalBonus.Parser, new[]{ "Place", "TotalLose" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleFinalBonusConfiguration), global::SolreTec.Internal.Proto.GalleNo.PModuleFinalBonusConfiguration.Parser, new[]{ "MinBet", "Percent" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PCashdeskModuleState), global::SolreTec.Internal.Proto.GalleNo.PCashdeskModuleState.Parser, new[]{ "Key", "IsDirty", "Keno", "Penalty", "Fortuna", "Balls", "Races", "LuckySix", "Rocket" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleVsportConfiguration), global::SolreTec.Internal.Proto.GalleNo.PModuleVsportConfiguration.Parser, new[]{ "Bets", "MaxWin", "Formats" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleConfiguration), global::SolreTec.Internal.Proto.GalleNo.PModuleConfiguration.Parser, new[]{ "Hash", "Formats", "LogoUrl", "BannerUrl", "Language", "JpKeys", "Jackpots", "Preset", "AccountId", "ConfigurationService", "SpinX", "Rocket", "Balls", "Keno", "Penalty", "Races", "Fortuna", "LuckySix", "Piggy", "Plinko", "Jumper", "MiniRocket", "Flags", "Options" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleGeneratorConfiguration), global::SolreTec.Internal.Proto.GalleNo.PModuleGeneratorConfiguration.Parser, new[]{ "Hash" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
