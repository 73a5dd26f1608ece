/*
 * Defines the protobuf message PModuleRacesState and registers the file descriptor that describes
 * it along with the other races messages and the PRacesBetType enum listed in the static
 * constructor. The reflection class builds that descriptor once, from embedded bytes linked to two
 * dependency descriptors, and PModuleRacesState.Descriptor reads entry 0 of its message types. The
 * state message holds a repeated list of PRacesBet and an IsDirty flag. It supports cloning,
 * equality, hashing, size calculation, binary writing, and merging from another instance or a
 * stream. Tags it does not recognize while parsing are kept in an unknown-field set and written
 * back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  public static partial class GalleNoVsportModuleRacesReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of Descriptor, so every message type that reads its
    /// descriptor by index depends on this having finished.
    /// </summary>
    static GalleNoVsportModuleRacesReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiRTdGVsbGFyV2ViX3ZzcG9ydF9tb2R1bGVfcmFjZXMucHJvdG8SGmNvbS5T",
            "dGVsbGFyQXBwcy5TdGVsbGFyV2ViGh1TdGVsbGFyV2ViX3ZzcG9ydF9yYWNl",
            "cy5wcm90bxoXU3RlbGxhcldlYl9jb21tb24ucHJvdG8iWgoRUE1vZHVsZVJh",
            "Y2VzU3RhdGUSMwoEYmV0cxgBIAMoCzIlLmNvbS5TdGVsbGFyQXBwcy5TdGVs",
            "bGFyV2ViLlBSYWNlc0JldBIQCghpc19kaXJ0eRgCIAEoCCL5AQoJUFJhY2Vz",
            "QmV0Eg4KBmJldF9pZBgBIAEoCRINCgVyb3VuZBgCIAEoBBISCgpiZXRfYW1v",
            "dW50GAMgASgDEg8KB251bWJlcnMYBCADKA0SCwoDd2luGAUgASgDEjoKBXBo",
            "YXNlGAYgASgOMisuY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXJXZWIuUFZzcG9y",
            "dEJldFBoYXNlEgoKAmtmGAcgASgDEg0KBWNvdW50GAggASgNEkQKDGNvZWZm",
            "aWNpZW50cxgJIAEoCzIuLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBS",
            "YWNlc0NvZWZmaWNpZW50cyLMAgoNUFJhY2VzUmVjZWlwdBISCgpyZWNlaXB0",
            "X2lkGAEgASgJEj0KBnN0YXR1cxgCIAEoDjItLmNvbS5TdGVsbGFyQXBwcy5T",
            "dGVsbGFyV2ViLlBDYXNoZGVza0JldFBoYXNlEhEKCXRvdGFsX3dpbhgDIAEo",
            "AxIRCgl0b3RhbF9iZXQYBCABKAMSEwoLcGVuZGluZ193aW4YBSABKAMSCwoD",
            "cGluGAYgASgJEkQKCXBvc2l0aW9ucxgKIAMoCzIxLmNvbS5TdGVsbGFyQXBw",
            "cy5TdGVsbGFyV2ViLlBSYWNlc1JlY2VpcHRQb3NpdGlvbhIRCgljbG9zZWRf",
            "YXQYCyABKAMSRwoOcGF5b3V0X2hpc3RvcnkYDCADKAsyLy5jb20uU3RlbGxh",
            "ckFwcHMuU3RlbGxhcldlYi5QQ2FzaGRlc2tQYXlvdXRJbmZvIpwCChVQUmFj",
            "ZXNSZWNlaXB0UG9zaXRpb24SDgoGYmV0X2lkGAEgASgFEgwKBGdhbWUYAiAB",
            "KAkSDQoFcm91bmQYAyABKAQSEgoKYmV0X2Ftb3VudBgEIAEoAxIKCgJrZhgF",
            "IAEoAxILCgN3aW4YBiABKAMSPQoGc3RhdHVzGAcgASgOMi0uY29tLlN0ZWxs",
            "YXJBcHBzLlN0ZWxsYXJXZWIuUENhc2hkZXNrQmV0UGhhc2USEwoLcm91bmRf",
            "c2hpZnQYCCABKA0SDwoHbnVtYmVycxgUIAMoDRJECgxjb2VmZmljaWVudHMY",
            "FSABKAsyLi5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QUmFjZXNDb2Vm",
            "ZmljaWVudHMiRQoRUFJhY2VzUm91bmRSZXN1bHQSDQoFcm91bmQYASABKAQS",
            "DgoGcmVzdWx0GAIgAygFEhEKCXRpbWVzdGFtcBgDIAEoAyKcAwoWUFJhY2Vz",
            "Q2FzaGRlc2tSZXNwb25zZRI2CgVzdGF0ZRgBIAEoCzInLmNvbS5TdGVsbGFy",
            "QXBwcy5TdGVsbGFyV2ViLlBSYWNlc1N0YXRlEjoKB3JlY2VpcHQYAiABKAsy",
            "KS5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QUmFjZXNSZWNlaXB0EkIK",
            "D3JlY2VudF9yZWNlaXB0cxgDIAMoCzIpLmNvbS5TdGVsbGFyQXBwcy5TdGVs",
            "bGFyV2ViLlBSYWNlc1JlY2VpcHQSRAoRcmVxdWVzdGVkX3JlY2VpcHQYBCAB",
            "KAsyKS5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYi5QUmFjZXNSZWNlaXB0",
            "Ej4KB3Jlc3VsdHMYBSADKAsyLS5jb20uU3RlbGxhckFwcHMuU3RlbGxhcldl",
            "Yi5QUmFjZXNSb3VuZFJlc3VsdBJECgtwYXlvdXRfaW5mbxgGIAEoCzIvLmNv",
            "bS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBDYXNoZGVza1BheW91dEluZm8q",
            "jAEKDVBSYWNlc0JldFR5cGUSFgoSUFJhY2VzQmV0VW5kZWZpbmVkEAASFwoT",
            "UFJhY2VzQmV0Rmlyc3RQbGFjZRBlEhoKFlBSYWNlc0JldEZpcnN0T3JTZWNv",
            "bmQQZhIVChFQUmFjZXNCZXRUb3BUaHJlZRBnEhcKE1BSYWNlc0JldEV4YWN0",
            "T3JkZXIQaEJGChpjb20uU3RlbGxhckFwcHMuU3RlbGxhcldlYlABqgIlU3Rl",
            "bGxhckFwcHMuSW50ZXJuYWwuUHJvdG8uU3RlbGxhcldlYmIGcHJvdG8z"));
      // The dependency descriptors must be passed so type references inside the embedded bytes can
      // resolve. The order of the GeneratedClrTypeInfo entries must match the message order in
      // those bytes, since each message type looks itself up by position. Each name array lists
      // the C# property names in field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportRacesReflection.Descriptor, global::SolreTec.Internal.Proto.GalleNo.GalleNoCommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::SolreTec.Internal.Proto.GalleNo.PRacesBetType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PModuleRacesState), global::SolreTec.Internal.Proto.GalleNo.PModuleRacesState.Parser, new[]{ "Bets", "IsDirty" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PRacesBet), global::SolreTec.Internal.Proto.GalleNo.PRacesBet.Parser, new[]{ "BetId", "Round", "BetAmount", "Numbers", "Win", "Phase", "Kf", "Count", "Coefficients" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PRacesReceipt), global::SolreTec.Internal.Proto.GalleNo.PRacesReceipt.Parser, new[]{ "ReceiptId", "Status", "TotalWin", "TotalBet", "PendingWin", "Pin", "Positions", "ClosedAt", "PayoutHistory" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PRacesReceiptPosition), global::SolreTec.Internal.Proto.GalleNo.PRacesReceiptPosition.Parser, new[]{ "BetId", "Game", "Round", "BetAmount", "Kf", "Win", "Status", "RoundShift", "Numbers", "Coefficients" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PRacesRoundResult), global::SolreTec.Internal.Proto.GalleNo.PRacesRoundResult.Parser, new[]{ "Round", "Result", "Timestamp" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PRacesCashdeskResponse), global::SolreTec.Internal.Proto.GalleNo.PRacesCashdeskResponse.Parser, new[]{ "State", "Receipt", "RecentReceipts", "RequestedReceipt", "Results", "PayoutInfo" }, null, null, null, null)
          }));
    }
    #endregion

  }
#region Messages
public sealed partial class PModuleRacesState : pb::IMessage<PModuleRacesState>
    , pb::IBufferMessage
{
  /// <summary>
  /// Stays null until an unknown tag is parsed or merged in, which is why every use below checks
  /// for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>
  /// Each parse asks this factory for a fresh empty instance and fills it, so parsed messages never
  /// share state.
  /// </summary>
  private static readonly pb::MessageParser<PModuleRacesState> _parser = new pb::MessageParser<PModuleRacesState>(() => new PModuleRacesState());
  public static pb::MessageParser<PModuleRacesState> Parser { get { return _parser; } }
  public static pbr::MessageDescriptor Descriptor {
    get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleRacesReflection.Descriptor.MessageTypes[0]; }
  }
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PRacesBet> bets_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PRacesBet>();
  public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PRacesBet> Bets {
    get { return bets_; }
  }
  public const int BetsFieldNumber = 1;
  /// <summary>
  /// Tag 10 comes from field number 1 shifted left by three bits, combined with wire type 2
  /// (length-delimited): (1 &lt;&lt; 3) | 2 = 10. The parse switch matches this value.
  /// </summary>
  private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PRacesBet> _repeated_bets_codec
      = pb::FieldCodec.ForMessage(10, global::SolreTec.Internal.Proto.GalleNo.PRacesBet.Parser);
  public PModuleRacesState() {
  }
  /// <summary>
  /// Copies the list, the flag and the unknown fields, so later edits to the copy's list do not
  /// change other's list.
  /// </summary>
  public PModuleRacesState(PModuleRacesState other) : this() {
    bets_ = other.bets_.Clone();
    isDirty_ = other.isDirty_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }
  public PModuleRacesState Clone() {
    return new PModuleRacesState(this);
  }
  public const int IsDirtyFieldNumber = 2;
  private bool isDirty_;
  public bool IsDirty {
    get { return isDirty_; }
    set {
      isDirty_ = value;
    }
  }
  public override bool Equals(object other) {
    return Equals(other as PModuleRacesState);
  }
  /// <summary>
  /// Compares the bet lists element by element and in order, then the flag, then the unknown
  /// fields. Two states holding the same bets in a different order are unequal.
  /// </summary>
  public bool Equals(PModuleRacesState other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!bets_.Equals(other.bets_)) return false;
    if (IsDirty != other.IsDirty) return false;
    return Equals(_unknownFields, other._unknownFields);
  }
  /// <summary>
  /// A false IsDirty adds nothing to the hash, in line with false being left out on the wire. Equal
  /// messages therefore produce equal hashes.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    hash ^= bets_.GetHashCode();
    if (IsDirty != false) hash ^= IsDirty.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }
  /// <summary>
  /// Hands the stream to WriteRawMessage, which calls back into InternalWriteTo below.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  /// <summary>
  /// Writes field 1 first, then field 2, then any preserved unknown fields. When IsDirty is false
  /// the flag is skipped entirely, so a default state with no bets serializes to zero bytes.
  /// </summary>
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    bets_.WriteTo(ref output, _repeated_bets_codec);
    if (IsDirty != false) {
      // Tag 16 comes from field number 2 with wire type 0 (varint): (2 << 3) | 0 = 16.
      output.WriteRawTag(16);
      output.WriteBool(IsDirty);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }
  public int CalculateSize() {
    int size = 0;
    size += bets_.CalculateSize(_repeated_bets_codec);
    if (IsDirty != false) {
      // One byte for tag 16 plus one byte for the encoded bool. This must stay in step with the
      // write path above.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }
  /// <summary>
  /// A null argument is ignored. Bets from other are appended after the existing ones, not
  /// substituted for them. IsDirty is copied only when other's flag is true, so merging can set the
  /// flag but never clear it.
  /// </summary>
  public void MergeFrom(PModuleRacesState other) {
    if (other == null) {
      return;
    }
    bets_.Add(other.bets_);
    if (other.IsDirty != false) {
      IsDirty = other.IsDirty;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  /// <summary>
  /// Reads tags until ReadTag returns 0, which marks the end of the input or of the current length
  /// limit. Any tag other than 10 or 16 falls to the default branch and is preserved rather than
  /// dropped.
  /// </summary>
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
      default:
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 10: {
        // Appends every bet read from the stream to the existing list. Bets spread over several
        // occurrences of field 1 therefore accumulate across the input.
        bets_.AddEntriesFrom(ref input, _repeated_bets_codec);
        break;
      }
      case 16: {
        // If tag 16 occurs more than once in the input, the last value read wins.
        IsDirty = input.ReadBool();
        break;
      }
    }
    }
  }
}

#endregion

}

#endregion Designer generated code
