/*
 * Builds the protobuf file descriptor for the penalty module's messages once, in a static
 * constructor, from an embedded base64-encoded descriptor. The descriptor is linked against two
 * dependency descriptors. The enum and each C# message type are registered against it with their
 * parsers and property names, so reflection, JSON formatting and the message types' Descriptor
 * properties can resolve fields by name. The first read of Descriptor triggers this construction.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

#region Reflection
public static class GalleNoVsportModulePenaltyReflection {

  #region Descriptor
  /// <summary>
  /// Read by the penalty message types' Descriptor properties. The runtime runs the static
  /// constructor before the first access, so the field is set before any caller reads it.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static GalleNoVsportModulePenaltyReflection() {
    // The string is a serialised descriptor that is only turned into bytes here and parsed by
    // FromGeneratedCode, so its contents must agree with the type table below.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CiZTdGVsbGFyV2ViX3ZzcG9ydF9tb2R1bGVfcGVuYWx0eS5wcm90bxIaY29t",
          "LlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIaF1N0ZWxsYXJXZWJfY29tbW9uLnBy",
          "b3RvGh9TdGVsbGFyV2ViX3ZzcG9ydF9wZW5hbHR5LnByb3RvIl4KE1BNb2R1",
          "bGVQZW5hbHR5U3RhdGUSNQoEYmV0cxgBIAMoCzInLmNvbS5TdGVsbGFyQXBw",
          "cy5TdGVsbGFyV2ViLlBQZW5hbHR5QmV0EhAKCGlzX2RpcnR5GAIgASgIIt8B",
          "CgtQUGVuYWx0eUJldBIOCgZiZXRfaWQYASABKAkSDQoFcm91bmQYAiABKAQS",
          "EgoKYmV0X2Ftb3VudBgDIAEoAxI5CgR0eXBlGAQgASgOMisuY29tLlN0ZWxs",
          "YXJBcHBzLlN0ZWxsYXJXZWIuUFBlbmFsdHlCZXRUeXBlEgsKA3dpbhgFIAEo",
          "AxI6CgVwaGFzZRgGIAEoDjIrLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2Vi",
          "LlBWc3BvcnRCZXRQaGFzZRIKCgJrZhgHIAEoAxINCgVjb3VudBgIIAEoDSLQ",
          "AgoPUFBlbmFsdHlSZWNlaXB0EhIKCnJlY2VpcHRfaWQYASABKAkSPQoGc3Rh",
          "dHVzGAIgASgOMi0uY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUENhc2hk",
          "ZXNrQmV0UGhhc2USEQoJdG90YWxfd2luGAMgASgDEhEKCXRvdGFsX2JldBgE",
          "IAEoAxITCgtwZW5kaW5nX3dpbhgFIAEoAxILCgNwaW4YBiABKAkSRgoJcG9z",
          "aXRpb25zGAogAygLMjMuY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUFBl",
          "bmFsdHlSZWNlaXB0UG9zaXRpb24SEQoJY2xvc2VkX2F0GAsgASgDEkcKDnBh",
          "eW91dF9oaXN0b3J5GAwgAygLMi8uY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJX",
          "ZWIuUENhc2hkZXNrUGF5b3V0SW5mbyKGAgoXUFBlbmFsdHlSZWNlaXB0UG9z",
          "aXRpb24SDgoGYmV0X2lkGAEgASgFEgwKBGdhbWUYAiABKAkSDQoFcm91bmQY",
          "AyABKAQSEgoKYmV0X2Ftb3VudBgEIAEoAxIKCgJrZhgFIAEoAxILCgN3aW4Y",
          "BiABKAMSPQoGc3RhdHVzGAcgASgOMi0uY29tLlN0ZWxsYXJBcHBzLlN0ZWxs",
          "YXJXZWIuUENhc2hkZXNrQmV0UGhhc2USEwoLcm91bmRfc2hpZnQYCCABKA0S",
          "PQoIYmV0X3R5cGUYFCABKA4yKy5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldl",
          "Yi5QUGVuYWx0eUJldFR5cGUiRwoTUFBlbmFsdHlSb3VuZFJlc3VsdBINCgVy",
          "b3VuZBgBIAEoBBIOCgZyZXN1bHQYAiABKAUSEQoJdGltZXN0YW1wGAMgASgD",
          "IqgDChhQUGVuYWx0eUNhc2hkZXNrUmVzcG9uc2USOAoFc3RhdGUYASABKAsy",
          "KS5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QUGVuYWx0eVN0YXRlEjwK",
          "B3JlY2VpcHQYAiABKAsyKy5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5Q",
          "UGVuYWx0eVJlY2VpcHQSRAoPcmVjZW50X3JlY2VpcHRzGAMgAygLMisuY29t",
          "LlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUFBlbmFsdHlSZWNlaXB0EkYKEXJl",
          "cXVlc3RlZF9yZWNlaXB0GAQgASgLMisuY29tLlN0ZWxsYXJBcHBzLlN0ZWxs",
          "YXJXZWIuUFBlbmFsdHlSZWNlaXB0EkAKB3Jlc3VsdHMYBSADKAsyLy5jb20u",
          "U3RlbGxhckFwcHMuU3RlbGxhcldlYi5QUGVuYWx0eVJvdW5kUmVzdWx0EkQK",
          "C3BheW91dF9pbmZvGAYgASgLMi8uY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJX",
          "ZWIuUENhc2hkZXNrUGF5b3V0SW5mbyr9AQoPUFBlbmFsdHlCZXRUeXBlEhMK",
          "D1BQZW5hbHR5QmV0TWlzcxAAEhUKEVBQZW5hbHR5QmV0Um93VG9wEGUSGAoU",
          "UFBlbmFsdHlCZXRSb3dNaWRkbGUQZhIYChRQUGVuYWx0eUJldFJvd0JvdHRv",
          "bRBnEhIKDlBQZW5hbHR5QmV0T2RkEG8SEwoPUFBlbmFsdHlCZXRFdmVuEHAS",
          "FQoRUFBlbmFsdHlCZXRPcmFuZ2UQeRIVChFQUGVuYWx0eUJldFB1cnBsZRB6",
          "EhgKE1BQZW5hbHR5QmV0SGFsZkxlZnQQgwESGQoUUFBlbmFsdHlCZXRIYWxm",
          "UmlnaHQQhAFCRgoaY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWJQAaoCJVN0",
          "ZWxsYXJBcHBzLkludGVybmFsLlByb3RvLlN0ZWxsYXJXZWJiBnByb3RvMw=="));
    // Dependencies are passed as already-built descriptors. Reading their Descriptor properties
    // runs their own static constructors first, so imported types resolve when this file is
    // linked.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::SolreTec.Internal.Proto.GalleNo.GalleNoCommonReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportPenaltyReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::SolreTec.Internal.Proto.GalleNo.PPenaltyBetType), }, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModulePenaltyState), global::SolreTec.Internal.Proto.GalleNo.PModulePenaltyState.Parser, new[]{ "Bets", "IsDirty" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PPenaltyBet), global::SolreTec.Internal.Proto.GalleNo.PPenaltyBet.Parser, new[]{ "BetId", "Round", "BetAmount", "Type", "Win", "Phase", "Kf", "Count" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PPenaltyReceipt), global::SolreTec.Internal.Proto.GalleNo.PPenaltyReceipt.Parser, new[]{ "ReceiptId", "Status", "TotalWin", "TotalBet", "PendingWin", "Pin", "Positions", "ClosedAt", "PayoutHistory" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PPenaltyReceiptPosition), global::SolreTec.Internal.Proto.GalleNo.PPenaltyReceiptPosition.Parser, new[]{ "BetId", "Game", "Round", "BetAmount", "Kf", "Win", "Status", "RoundShift", "BetType" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PPenaltyRoundResult), global::SolreTec.Internal.Proto.GalleNo.PPenaltyRoundResult.Parser, new[]{ "Round", "Result", "Timestamp" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PPenaltyCashdeskResponse), global::SolreTec.Internal.Proto.GalleNo.PPenaltyCashdeskResponse.Parser, new[]{ "State", "Receipt", "RecentReceipts", "RequestedReceipt", "Results", "PayoutInfo" }, null, null, null, null)
        }));
  }
  #endregion

}
#endregion

}

#endregion Designer generated code
