/*
 * Builds the protobuf file descriptor for the jumper messages once and exposes it through
 * Descriptor. The static constructor decodes an embedded Base64 text into serialized descriptor
 * bytes. It passes those bytes, with no dependency descriptors, to
 * FileDescriptor.FromGeneratedCode together with a table that maps the described enum and each
 * message to its CLR type, parser and property names. Table entries are matched to the serialized
 * types by position, so their order has to follow the order in the serialized descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  /// <summary>Holder for reflection information generated from GalleNo_module_jumper.proto</summary>
  public static class GalleNoModuleJumperReflection {

    #region Descriptor
    /// <summary>File descriptor for GalleNo_module_jumper.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property first runs the static constructor, so once that constructor has
      // completed, the value returned is the built descriptor.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, before the type is first used; if the text or the descriptor
    /// bytes are malformed, it throws, and later access to the type raises
    /// TypeInitializationException.
    /// </summary>
    static GalleNoModuleJumperReflection() {
      // The string pieces are joined before decoding, so rewrapping them is harmless as long as
      // every character stays in the same order.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5TdGVsbGFyV2ViX21vZHVsZV9qdW1wZXIucHJvdG8SGmNvbS5TdGVsbGFy",
            "QXBwcy5TdGVsbGFyV2ViIjsKGlBNb2R1bGVKdW1wZXJDb25maWd1cmF0aW9u",
            "EgwKBGJldHMYASADKAQSDwoHbWF4X3dpbhgCIAEoBCKYAgoSUE1vZHVsZUp1",
            "bXBlclN0YXRlEjsKBXBoYXNlGAEgASgOMiwuY29tLlN0ZWxsYXJBcHBzLlN0",
            "ZWxsYXJXZWIuUEp1bXBlckdhbWVQaGFzZRINCgVwbGFjZRgCIAEoDRINCgVy",
            "b3VuZBgDIAEoBBIMCgRzdGVwGAQgASgEEgsKA2JldBgFIAEoBBILCgN3aW4Y",
            "BiABKAQSEQoJYm9udXNfd2luGAcgASgEEg4KBmV2ZW50cxgIIAMoCRJCCgtn",
            "YW1lX2NvbmZpZxgJIAEoCzItLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2Vi",
            "LlBKdW1wZXJHYW1lQ29uZmlnEhgKEHN0ZXBfbXVsdGlwbGllcnMYCiADKAQi",
            "nAIKEVBKdW1wZXJHYW1lQ29uZmlnEgwKBG5hbWUYASABKAkSFAoMdG90YWxf",
            "d2VpZ2h0GAIgASgEEjoKB3BheW91dHMYAyADKAsyKS5jb20uU3RlbGxhckFw",
            "cHMuU3RlbGxhcldlYi5QSnVtcGVyUGF5b3V0EksKB2JvbnVzZXMYBCADKAsy",
            "Oi5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QSnVtcGVyR2FtZUNvbmZp",
            "Zy5Cb251c2VzRW50cnkaWgoMQm9udXNlc0VudHJ5EgsKA2tleRgBIAEoCRI5",
            "CgV2YWx1ZRgCIAEoCzIqLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBK",
            "dW1wZXJCb251c2VzOgI4ASJYCg1QSnVtcGVyUGF5b3V0Eg4KBndlaWdodBgB",
            "IAEoBBISCgptdWx0aXBsaWVyGAIgASgEEg0KBWV2ZW50GAMgASgJEhQKDGV2",
            "ZW50X3dlaWdodBgEIAEoBCJLCg5QSnVtcGVyQm9udXNlcxI5Cgdib251c2Vz",
            "GAEgAygLMiguY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUEp1bXBlckJv",
            "bnVzIjIKDFBKdW1wZXJCb251cxIOCgZ3ZWlnaHQYASABKAQSEgoKbXVsdGlw",
            "bGllchgCIAEoBCqtAQoQUEp1bXBlckdhbWVQaGFzZRIhCh1QX0pVTVBFUl9H",
            "QU1FX1BIQVNFX1VOREVGSU5FRBAAEh0KGVBfSlVNUEVSX0dBTUVfUEhBU0Vf",
            "UkVBRFkQARIcChhQX0pVTVBFUl9HQU1FX1BIQVNFX1BMQVkQAhIbChdQX0pV",
            "TVBFUl9HQU1FX1BIQVNFX1dJThADEhwKGFBfSlVNUEVSX0dBTUVfUEhBU0Vf",
            "TE9TRRAEQkYKGmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViUAGqAiVTdGVs",
            "bGFyQXBwcy5JbnRlcm5hbC5Qcm90by5TdGVsbGFyV2ViYgZwcm90bzM="));
      // The empty array means the descriptor imports no other files. The type table registers one
      // enum and six messages, and each message's name array lists C# property names in the same
      // order as its fields, which the library uses to bind reflection accessors. The single null
      // in PJumperGameConfig's nested list stands for one nested message type that has no CLR
      // class of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::SolreTec.Internal.Proto.GalleNo.PJumperGamePhase), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleJumperConfiguration), global::SolreTec.Internal.Proto.GalleNo.PModuleJumperConfiguration.Parser, new[]{ "Bets", "MaxWin" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleJumperState), global::SolreTec.Internal.Proto.GalleNo.PModuleJumperState.Parser, new[]{ "Phase", "Place", "Round", "Step", "Bet", "Win", "BonusWin", "Events", "GameConfig", "StepMultipliers" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PJumperGameConfig), global::SolreTec.Internal.Proto.GalleNo.PJumperGameConfig.Parser, new[]{ "Name", "TotalWeight", "Payouts", "Bonuses" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PJumperPayout), global::SolreTec.Internal.Proto.GalleNo.PJumperPayout.Parser, new[]{ "Weight", "Multiplier", "Event", "EventWeight" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PJumperBonuses), global::SolreTec.Internal.Proto.GalleNo.PJumperBonuses.Parser, new[]{ "Bonuses" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PJumperBonus), global::SolreTec.Internal.Proto.GalleNo.PJumperBonus.Parser, new[]{ "Weight", "Multiplier" }, null, null, null, null)
          }));
    }
    #endregion

  }

}

#endregion Designer generated code
