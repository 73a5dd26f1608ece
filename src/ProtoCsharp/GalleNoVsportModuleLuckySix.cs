/*
 * Holds the cashdesk response for the Lucky Six module as a protobuf message. It has four single
 * sub-message fields (state, receipt, requested receipt, payout info) and two repeated lists
 * (recent receipts and round results). Parsing reads tagged fields from a ParseContext and keeps
 * any unrecognised tags in _unknownFields. Writing emits the set fields in field-number order and
 * then writes the kept unknown bytes back, so a read-then-write round trip keeps data this type
 * does not know about. CalculateSize mirrors the writer byte for byte, and Clone, Equals,
 * GetHashCode and MergeFrom all walk the same six fields plus the unknown set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

#region Messages
/// <summary>
/// Implements IBufferMessage so that WriteRawMessage and ReadRawMessage can dispatch to the
/// InternalWriteTo and InternalMergeFrom implementations further down.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class PLuckySixCashdeskResponse : pb::IMessage<PLuckySixCashdeskResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory yields an empty message, which parsing then fills through the
  /// merge path.
  /// </summary>
  private static readonly pb::MessageParser<PLuckySixCashdeskResponse> _parser = new pb::MessageParser<PLuckySixCashdeskResponse>(() => new PLuckySixCashdeskResponse());
  /// <summary>
  /// Bytes of fields whose tags this type does not recognise; it stays null until one is read, and
  /// every null check on it below relies on that.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<PLuckySixCashdeskResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 5 selects this message's entry in the Lucky Six file descriptor's message list, so it
    // depends on the order in which that file declares its message types.
    get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleLuckySixReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PLuckySixCashdeskResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PLuckySixCashdeskResponse(PLuckySixCashdeskResponse other) : this() {
    state_ = other.state_ != null ? other.state_.Clone() : null;
    receipt_ = other.receipt_ != null ? other.receipt_.Clone() : null;
    recentReceipts_ = other.recentReceipts_.Clone();
    requestedReceipt_ = other.requestedReceipt_ != null ? other.requestedReceipt_.Clone() : null;
    results_ = other.results_.Clone();
    payoutInfo_ = other.payoutInfo_ != null ? other.payoutInfo_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PLuckySixCashdeskResponse Clone() {
    return new PLuckySixCashdeskResponse(this);
  }

  /// <summary>Field number for the "state" field.</summary>
  public const int StateFieldNumber = 1;
  /// <summary>
  /// Null means the field is absent; it is written only when set, and merging or parsing creates it
  /// on demand.
  /// </summary>
  private global::SolreTec.Internal.Proto.GalleNo.PLuckySixState state_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::SolreTec.Internal.Proto.GalleNo.PLuckySixState State {
    get { return state_; }
    set {
      state_ = value;
    }
  }

  /// <summary>Field number for the "receipt" field.</summary>
  public const int ReceiptFieldNumber = 2;
  private global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt receipt_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt Receipt {
    get { return receipt_; }
    set {
      receipt_ = value;
    }
  }

  /// <summary>Field number for the "recent_receipts" field.</summary>
  public const int RecentReceiptsFieldNumber = 3;
  /// <summary>
  /// Tag 26 is (3 &lt;&lt; 3) | 2, meaning field 3 with the length-delimited wire type; each
  /// receipt is parsed with the receipt type's parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt> _repeated_recentReceipts_codec
      = pb::FieldCodec.ForMessage(26, global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt.Parser);
  /// <summary>
  /// Readonly and never null, which is why the property has no setter; callers add to or clear the
  /// list, and an empty list writes no bytes.
  /// </summary>
  private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt> recentReceipts_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt> RecentReceipts {
    get { return recentReceipts_; }
  }

  /// <summary>Field number for the "requested_receipt" field.</summary>
  public const int RequestedReceiptFieldNumber = 4;
  private global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt requestedReceipt_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt RequestedReceipt {
    get { return requestedReceipt_; }
    set {
      requestedReceipt_ = value;
    }
  }

  /// <summary>Field number for the "results" field.</summary>
  public const int ResultsFieldNumber = 5;
  /// <summary>
  /// Tag 42 is (5 &lt;&lt; 3) | 2: field 5, one length-delimited entry per round result.
  /// </summary>
  private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PLuckySixRoundResult> _repeated_results_codec
      = pb::FieldCodec.ForMessage(42, global::SolreTec.Internal.Proto.GalleNo.PLuckySixRoundResult.Parser);
  private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PLuckySixRoundResult> results_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PLuckySixRoundResult>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PLuckySixRoundResult> Results {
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
    return Equals(other as PLuckySixCashdeskResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(PLuckySixCashdeskResponse other) {
    // Null is never equal to this message, and the same reference is equal without comparing any
    // fields.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two nulls as equal and a null against a set message as unequal;
    // otherwise it uses the sub-message's own Equals.
    if (!object.Equals(State, other.State)) return false;
    if (!object.Equals(Receipt, other.Receipt)) return false;
    if(!recentReceipts_.Equals(other.recentReceipts_)) return false;
    if (!object.Equals(RequestedReceipt, other.RequestedReceipt)) return false;
    if(!results_.Equals(other.results_)) return false;
    if (!object.Equals(PayoutInfo, other.PayoutInfo)) return false;
    // Unknown fields are compared too, so two messages that differ only in unrecognised data are
    // not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Hashes are XOR-combined from a seed of 1; absent sub-messages and a null unknown set are
    // skipped, while both lists always contribute.
    int hash = 1;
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
    // Renders the message as JSON text for diagnostics.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands off to the WriteContext path, so the bytes come from InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (state_ != null) {
      // 10 is (1 << 3) | 2, meaning field 1, length-delimited; WriteMessage then writes the
      // state's length followed by its body.
      output.WriteRawTag(10);
      output.WriteMessage(State);
    }
    if (receipt_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Receipt);
    }
    // Writes one tag-26 entry per receipt in list order; an empty list writes nothing.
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
    // Unrecognised fields read earlier are written back last, after all known fields.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (state_ != null) {
      // One byte for the tag, since every tag here is below 128, plus ComputeMessageSize, which
      // counts the length prefix and the body. For example, a state with a 5-byte body adds 1 + 1
      // + 5 = 7.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(State);
    }
    if (receipt_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Receipt);
    }
    // The codec counts each element's tag, length prefix and body, and gives 0 for an empty list.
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
  public void MergeFrom(PLuckySixCashdeskResponse other) {
    // Merging null leaves this message unchanged.
    if (other == null) {
      return;
    }
    if (other.state_ != null) {
      // A missing sub-message is created empty first, so the incoming one is merged field by field
      // into it rather than replacing an existing instance.
      if (state_ == null) {
        State = new global::SolreTec.Internal.Proto.GalleNo.PLuckySixState();
      }
      State.MergeFrom(other.State);
    }
    if (other.receipt_ != null) {
      if (receipt_ == null) {
        Receipt = new global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt();
      }
      Receipt.MergeFrom(other.Receipt);
    }
    // Repeated fields append, so merging the same message twice adds its receipts twice.
    recentReceipts_.Add(other.recentReceipts_);
    if (other.requestedReceipt_ != null) {
      if (requestedReceipt_ == null) {
        RequestedReceipt = new global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt();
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
    // Combines both unknown sets into this message's set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Delegates to the ParseContext path, so the tag loop in InternalMergeFrom does the parsing.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the enclosing length-limited message, which
    // ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised tags are stored rather than dropped, and so is a known field number sent
          // with a different wire type, such as tag 8 for field 1.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A second occurrence of field 1 is read into the existing state, merging with it
          // instead of replacing it.
          if (state_ == null) {
            State = new global::SolreTec.Internal.Proto.GalleNo.PLuckySixState();
          }
          input.ReadMessage(State);
          break;
        }
        case 18: {
          if (receipt_ == null) {
            Receipt = new global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt();
          }
          input.ReadMessage(Receipt);
          break;
        }
        case 26: {
          // Each tag-26 occurrence appends one receipt, so entries may be spread across the input.
          recentReceipts_.AddEntriesFrom(ref input, _repeated_recentReceipts_codec);
          break;
        }
        case 34: {
          if (requestedReceipt_ == null) {
            RequestedReceipt = new global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt();
          }
          input.ReadMessage(RequestedReceipt);
          break;
        }
        case 42: {
          // Appends one round result per tag-42 occurrence.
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
