/*
 * Defines two protocol-buffer message classes for the proto3 binary format. One is a round result
 * holding an unsigned round number, a list of 32-bit integers and a 64-bit timestamp. The other is
 * a cashdesk response that nests a state, receipts, a list of round results and payout info. Each
 * class has a static parser and a descriptor lookup into the shared reflection class, plus
 * unrolled serialization: CalculateSize predicts the byte count, InternalWriteTo emits fields in
 * field-number order, and InternalMergeFrom reads tags until input ends. Scalar fields at zero and
 * unset sub-messages are skipped on write, so a freshly constructed message encodes to zero bytes.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

#region Messages
/// <summary>
/// A round result with three fields: a uint64 round (field 1), a repeated int32 result list (field
/// 2) and an int64 timestamp (field 3). Each serialization, equality and merge method below must
/// handle the same three fields in this order.
/// </summary>
public sealed class PBallsRoundResult : pb::IMessage<PBallsRoundResult>
    , pb::IBufferMessage
{
    /// <summary>
    /// One shared parser for all callers; its factory gives each parse a new empty instance, which
    /// is then filled through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<PBallsRoundResult> _parser = new pb::MessageParser<PBallsRoundResult>(() => new PBallsRoundResult());
    /// <summary>
    /// Holds tags this class does not recognise while parsing, so they survive a parse-and-write
    /// round trip. It stays null until the first unknown tag arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PBallsRoundResult> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position. Index 4 must match this message's place in the file
      // descriptor's message list, or reflection and JSON formatting will see the wrong type.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleBallsReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PBallsRoundResult() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PBallsRoundResult(PBallsRoundResult other) : this() {
      // Scalars are copied by value. The result list is cloned so that changing the copy's list
      // leaves the source untouched.
      round_ = other.round_;
      result_ = other.result_.Clone();
      timestamp_ = other.timestamp_;
      // Clone keeps null as null, so a source without unknown fields yields a copy without them
      // too.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PBallsRoundResult Clone() {
      return new PBallsRoundResult(this);
    }

    /// <summary>Field number for the "round" field.</summary>
    public const int RoundFieldNumber = 1;
    /// <summary>
    /// In proto3 a round of 0 is not written to the wire, so after a round trip an explicit 0
    /// cannot be told apart from an unset round.
    /// </summary>
    private ulong round_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong Round {
      get { return round_; }
      set {
        round_ = value;
      }
    }

    /// <summary>Field number for the "result" field.</summary>
    public const int ResultFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (2 &lt;&lt; 3 | 2), so the list is written packed: one
    /// tag, one byte length, then each value as a varint.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_result_codec
        = pb::FieldCodec.ForInt32(18);
    /// <summary>
    /// Readonly and created at construction, so the list is never null. Callers change its contents
    /// through the getter instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<int> result_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<int> Result {
      get { return result_; }
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 3;
    /// <summary>
    /// Like the round, a timestamp of 0 is omitted on write and reads back as 0.
    /// </summary>
    private long timestamp_;
    /// <summary>
    /// Type int64
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A null or non-matching argument becomes null through "as", so the typed overload returns
      // false for it.
      return Equals(other as PBallsRoundResult);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PBallsRoundResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order. The result list must match element by element
      // and in order, and unknown fields count towards equality.
      if (Round != other.Round) return false;
      if(!result_.Equals(other.result_)) return false;
      if (Timestamp != other.Timestamp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Hash is an XOR over the fields. Zero scalars are skipped in the same way Equals treats
      // them, so equal messages always hash the same.
      int hash = 1;
      if (Round != 0UL) hash ^= Round.GetHashCode();
      hash ^= result_.GetHashCode();
      if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces a JSON rendering for logging and debugging. It is not meant as a stable exchange
      // format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Passes to InternalWriteTo through the buffer-based writer, so the two write paths cannot
      // drift apart.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is field 1 as a varint (1 << 3 | 0). Zero is skipped here to keep proto3
      // default-omission.
      if (Round != 0UL) {
        output.WriteRawTag(8);
        output.WriteUInt64(Round);
      }
      // An empty list writes nothing. Otherwise this writes tag 18, the byte length, then the
      // packed varints.
      result_.WriteTo(ref output, _repeated_result_codec);
      if (Timestamp != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(Timestamp);
      }
      // Unknown fields go after the known ones, so re-encoding can place them in a different order
      // than they arrived in.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must count exactly what InternalWriteTo writes. Example: round 300 takes a 1-byte tag plus
      // a 2-byte varint, 3 bytes. The list [1,2,3] takes tag, length and 3 value bytes, 5 bytes.
      // Timestamp 0 adds nothing. The total is 8.
      int size = 0;
      if (Round != 0UL) {
        // The tag adds 1 byte because field numbers below 16 encode their tag in a single byte.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Round);
      }
      size += result_.CalculateSize(_repeated_result_codec);
      if (Timestamp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PBallsRoundResult other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-zero scalars overwrite, so merging a message whose round is 0 keeps this
      // instance's round.
      if (other.Round != 0UL) {
        Round = other.Round;
      }
      // Lists are appended, not replaced. Merging [4] into [1,2] gives [1,2,4].
      result_.Add(other.result_);
      if (other.Timestamp != 0L) {
        Timestamp = other.Timestamp;
      }
      // Merges the unknown-field sets, creating one if only the source has unknown fields.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Passes to InternalMergeFrom. Values already set stay unless the input overwrites or
      // appends to them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Later occurrences of a
      // scalar field replace earlier ones.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed, including a known field number with an unexpected wire type, is
          // kept as an unknown field instead of being dropped.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Round = input.ReadUInt64();
            break;
          }
          // Both encodings of field 2 are accepted. Tag 18 is a packed block and tag 16 (2 << 3 |
          // 0) is a single unpacked varint. AddEntriesFrom appends either form, so mixed input
          // builds one combined list.
          case 18:
          case 16: {
            result_.AddEntriesFrom(ref input, _repeated_result_codec);
            break;
          }
          // Tag 24 is field 3 as a varint (3 << 3 | 0).
          case 24: {
            Timestamp = input.ReadInt64();
            break;
          }
        }
      }
    }

}

/// <summary>
/// A cashdesk response with six fields. State, receipt, requested receipt and payout info are
/// optional sub-messages that stay null until set. Recent receipts and results are lists that are
/// never null. Each field is length-delimited on the wire.
/// </summary>
public sealed class PBallsCashdeskResponse : pb::IMessage<PBallsCashdeskResponse>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared parser. Each parse starts from a new instance with all sub-messages null and both
    /// lists empty.
    /// </summary>
    private static readonly pb::MessageParser<PBallsCashdeskResponse> _parser = new pb::MessageParser<PBallsCashdeskResponse>(() => new PBallsCashdeskResponse());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PBallsCashdeskResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 must match this message's position in the file's message list.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleBallsReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PBallsCashdeskResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PBallsCashdeskResponse(PBallsCashdeskResponse other) : this() {
      // Sub-messages are deep-copied through their own Clone, and a null stays null, so the copy
      // shares no mutable objects with the source.
      state_ = other.state_ != null ? other.state_.Clone() : null;
      receipt_ = other.receipt_ != null ? other.receipt_.Clone() : null;
      // The lists are cloned, and the elements are cloned with them, so editing a receipt in the
      // copy leaves the source unchanged.
      recentReceipts_ = other.recentReceipts_.Clone();
      requestedReceipt_ = other.requestedReceipt_ != null ? other.requestedReceipt_.Clone() : null;
      results_ = other.results_.Clone();
      payoutInfo_ = other.payoutInfo_ != null ? other.payoutInfo_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PBallsCashdeskResponse Clone() {
      return new PBallsCashdeskResponse(this);
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent. Assigning null through the setter removes it from the
    /// encoded output.
    /// </summary>
    private global::SolreTec.Internal.Proto.GalleNo.PBallsState state_;
    /// <summary>
    /// Type object
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PBallsState State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    /// <summary>Field number for the "receipt" field.</summary>
    public const int ReceiptFieldNumber = 2;
    private global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt receipt_;
    /// <summary>
    /// Type object
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt Receipt {
      get { return receipt_; }
      set {
        receipt_ = value;
      }
    }

    /// <summary>Field number for the "recent_receipts" field.</summary>
    public const int RecentReceiptsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3, length-delimited. Each receipt is written as its own tag-length-message
    /// entry, because message lists cannot be packed.
    /// </summary>
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt> _repeated_recentReceipts_codec
        = pb::FieldCodec.ForMessage(26, global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt.Parser);
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt> recentReceipts_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt> RecentReceipts {
      get { return recentReceipts_; }
    }

    /// <summary>Field number for the "requestedReceipt" field.</summary>
    public const int RequestedReceiptFieldNumber = 4;
    private global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt requestedReceipt_;
    /// <summary>
    /// Type object
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt RequestedReceipt {
      get { return requestedReceipt_; }
      set {
        requestedReceipt_ = value;
      }
    }

    /// <summary>Field number for the "results" field.</summary>
    public const int ResultsFieldNumber = 5;
    /// <summary>
    /// Tag 42 is field 5. Each round result is encoded with PBallsRoundResult's own parser and
    /// serialization, nested as a length-prefixed block.
    /// </summary>
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PBallsRoundResult> _repeated_results_codec
        = pb::FieldCodec.ForMessage(42, global::SolreTec.Internal.Proto.GalleNo.PBallsRoundResult.Parser);
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PBallsRoundResult> results_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PBallsRoundResult>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PBallsRoundResult> Results {
      get { return results_; }
    }

    /// <summary>Field number for the "payout_info" field.</summary>
    public const int PayoutInfoFieldNumber = 6;
    private global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayoutInfo payoutInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayoutInfo PayoutInfo {
      get { return payoutInfo_; }
      set {
        payoutInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PBallsCashdeskResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PBallsCashdeskResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and a null against a set value as unequal. Set
      // values are then compared field by field through the sub-message's Equals.
      if (!object.Equals(State, other.State)) return false;
      if (!object.Equals(Receipt, other.Receipt)) return false;
      if(!recentReceipts_.Equals(other.recentReceipts_)) return false;
      if (!object.Equals(RequestedReceipt, other.RequestedReceipt)) return false;
      if(!results_.Equals(other.results_)) return false;
      if (!object.Equals(PayoutInfo, other.PayoutInfo)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Null sub-messages are skipped, matching how Equals treats absent fields.
      if (state_ != null) hash ^= State.GetHashCode();
      if (receipt_ != null) hash ^= Receipt.GetHashCode();
      hash ^= recentReceipts_.GetHashCode();
      if (requestedReceipt_ != null) hash ^= RequestedReceipt.GetHashCode();
      hash ^= results_.GetHashCode();
      if (payoutInfo_ != null) hash ^= PayoutInfo.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1, length-delimited (1 << 3 | 2). WriteMessage writes the sub-message's
      // length before its bytes.
      if (state_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(State);
      }
      if (receipt_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Receipt);
      }
      // An empty list writes nothing. Otherwise each receipt is written with its own tag 26.
      recentReceipts_.WriteTo(ref output, _repeated_recentReceipts_codec);
      if (requestedReceipt_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(RequestedReceipt);
      }
      results_.WriteTo(ref output, _repeated_results_codec);
      if (payoutInfo_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(PayoutInfo);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Each present sub-message costs 1 tag byte plus what ComputeMessageSize returns, which
      // covers both the length prefix and the body. The list sizes come from the codecs, which
      // count a tag per element.
      if (state_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(State);
      }
      if (receipt_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Receipt);
      }
      size += recentReceipts_.CalculateSize(_repeated_recentReceipts_codec);
      if (requestedReceipt_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RequestedReceipt);
      }
      size += results_.CalculateSize(_repeated_results_codec);
      if (payoutInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PayoutInfo);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PBallsCashdeskResponse other) {
      if (other == null) {
        return;
      }
      // A present source sub-message is merged into the existing one instead of replacing it. An
      // empty target is created first, so values already set and not present in the source are
      // kept.
      if (other.state_ != null) {
        if (state_ == null) {
          State = new global::SolreTec.Internal.Proto.GalleNo.PBallsState();
        }
        State.MergeFrom(other.State);
      }
      if (other.receipt_ != null) {
        if (receipt_ == null) {
          Receipt = new global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt();
        }
        Receipt.MergeFrom(other.Receipt);
      }
      // Both lists are appended in the source's order. Entries are never merged by position.
      recentReceipts_.Add(other.recentReceipts_);
      if (other.requestedReceipt_ != null) {
        if (requestedReceipt_ == null) {
          RequestedReceipt = new global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt();
        }
        RequestedReceipt.MergeFrom(other.RequestedReceipt);
      }
      results_.Add(other.results_);
      if (other.payoutInfo_ != null) {
        if (payoutInfo_ == null) {
          PayoutInfo = new global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayoutInfo();
        }
        PayoutInfo.MergeFrom(other.PayoutInfo);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input. Unrecognised tags are kept as
      // unknown fields.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // If a sub-message field appears more than once, each later occurrence is merged into
          // the same instance. This follows the protobuf rule that repeated singular message
          // fields combine.
          case 10: {
            if (state_ == null) {
              State = new global::SolreTec.Internal.Proto.GalleNo.PBallsState();
            }
            input.ReadMessage(State);
            break;
          }
          case 18: {
            if (receipt_ == null) {
              Receipt = new global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt();
            }
            input.ReadMessage(Receipt);
            break;
          }
          // Each occurrence of tag 26 appends one parsed receipt, so order on the wire is order in
          // the list.
          case 26: {
            recentReceipts_.AddEntriesFrom(ref input, _repeated_recentReceipts_codec);
            break;
          }
          case 34: {
            if (requestedReceipt_ == null) {
              RequestedReceipt = new global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt();
            }
            input.ReadMessage(RequestedReceipt);
            break;
          }
          // Each tag 42 entry is parsed through PBallsRoundResult's parser and appended to the
          // results list.
          case 42: {
            results_.AddEntriesFrom(ref input, _repeated_results_codec);
            break;
          }
          case 50: {
            if (payoutInfo_ == null) {
              PayoutInfo = new global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayoutInfo();
            }
            input.ReadMessage(PayoutInfo);
            break;
          }
        }
      }
    }

}

#endregion

}

#endregion Designer generated code
