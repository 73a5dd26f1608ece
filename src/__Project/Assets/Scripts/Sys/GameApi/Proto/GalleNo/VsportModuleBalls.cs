/*
 * Defines two Protocol Buffers message types for the Google.Protobuf runtime. PBallsReceipt holds
 * receipt totals, a status, a pin, a close time and two repeated lists. PBallsReceiptPosition is
 * one entry of the receipt's positions list and carries a bet's amounts, round data and a repeated
 * list of unsigned numbers. Each type writes itself by walking its fields in field-number order,
 * emitting a tag and value only for non-default fields, and reads itself by looping over tags
 * until the stream reports zero. The receipt parses and sizes its nested positions through a codec
 * built from PBallsReceiptPosition.Parser, and both types keep unrecognized fields so they are
 * written back out unchanged.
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
/// Receipt message with scalar fields 1 to 6 and 11 plus two repeated message lists: positions
/// (field 10) and payout history (field 12). Implementing IBufferMessage lets the runtime call its
/// span-based read and write methods directly instead of going through a stream.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class PBallsReceipt : pb::IMessage<PBallsReceipt>, pb::IBufferMessage {
  /// <summary>
  /// One parser shared by all reads; its factory creates an empty receipt, which the parser then
  /// fills through InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<PBallsReceipt> _parser = new pb::MessageParser<PBallsReceipt>(() => new PBallsReceipt());
  /// <summary>
  /// Stays null until a field with an unrecognized tag is read, so writing, sizing and hashing all
  /// check for null before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<PBallsReceipt> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's schema by position in the file descriptor's message list. Index 2
    // must match the order in which the reflection class registered the messages, or
    // reflection-based tools such as JsonFormatter would see the wrong schema.
    get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleBallsReflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // The interface member simply forwards to the static descriptor, so both routes return the
    // same object.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PBallsReceipt() {
  }

  /// <summary>
  /// Copy constructor used by Clone. Chaining to this() runs the field initializers first, so the
  /// repeated fields can then be replaced by clones.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PBallsReceipt(PBallsReceipt other) : this() {
    // Scalars and strings are assigned directly; strings are immutable, so sharing the reference
    // still leaves the two receipts independent.
    receiptId_ = other.receiptId_;
    status_ = other.status_;
    totalWin_ = other.totalWin_;
    totalBet_ = other.totalBet_;
    pendingWin_ = other.pendingWin_;
    pin_ = other.pin_;
    // The repeated fields get their own list through Clone, so adding to or removing from the
    // copy's list leaves the original's list unchanged.
    positions_ = other.positions_.Clone();
    closedAt_ = other.closedAt_;
    payoutHistory_ = other.payoutHistory_.Clone();
    // Unknown fields travel with the copy, so a cloned receipt re-serializes any unrecognized data
    // it came with.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PBallsReceipt Clone() {
    // Delegates to the copy constructor, so the result matches this receipt on every known and
    // unknown field.
    return new PBallsReceipt(this);
  }

  /// <summary>Field number for the "receipt_id" field.</summary>
  public const int ReceiptIdFieldNumber = 1;
  /// <summary>
  /// Defaults to empty rather than null, and the setter rejects null with an ArgumentNullException
  /// through CheckNotNull. Because of this, the Length checks later in the type never meet a null
  /// string.
  /// </summary>
  private string receiptId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ReceiptId {
    get { return receiptId_; }
    set {
      receiptId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 2;
  /// <summary>
  /// Unspecified is the enum's default and is treated as not set: write, size, hash and merge all
  /// skip a receipt whose status is Unspecified.
  /// </summary>
  private global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase status_ = global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase.Unspecified;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "total_win" field.</summary>
  public const int TotalWinFieldNumber = 3;
  /// <summary>
  /// Like the other int64 fields, zero counts as absent and is never written. A receipt whose
  /// TotalWin is 0 serializes without field 3 and reads back as 0.
  /// </summary>
  private long totalWin_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long TotalWin {
    get { return totalWin_; }
    set {
      totalWin_ = value;
    }
  }

  /// <summary>Field number for the "total_bet" field.</summary>
  public const int TotalBetFieldNumber = 4;
  private long totalBet_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long TotalBet {
    get { return totalBet_; }
    set {
      totalBet_ = value;
    }
  }

  /// <summary>Field number for the "pending_win" field.</summary>
  public const int PendingWinFieldNumber = 5;
  private long pendingWin_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long PendingWin {
    get { return pendingWin_; }
    set {
      pendingWin_ = value;
    }
  }

  /// <summary>Field number for the "pin" field.</summary>
  public const int PinFieldNumber = 6;
  /// <summary>
  /// Same null rule as ReceiptId: empty by default, null rejected by the setter, and an empty pin
  /// is left out of the output.
  /// </summary>
  private string pin_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Pin {
    get { return pin_; }
    set {
      pin_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "positions" field.</summary>
  public const int PositionsFieldNumber = 10;
  /// <summary>
  /// 82 is the full tag for field 10 with wire type 2 (10 &lt;&lt; 3 | 2 = 82), so each position is
  /// written as its own length-prefixed record. It must agree with case 82 in InternalMergeFrom.
  /// </summary>
  private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PBallsReceiptPosition> _repeated_positions_codec
      = pb::FieldCodec.ForMessage(82, global::SolreTec.Internal.Proto.GalleNo.PBallsReceiptPosition.Parser);
  /// <summary>
  /// Readonly with only a getter: callers change the contents through the list's own methods but
  /// cannot replace the list itself.
  /// </summary>
  private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PBallsReceiptPosition> positions_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PBallsReceiptPosition>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PBallsReceiptPosition> Positions {
    get { return positions_; }
  }

  /// <summary>Field number for the "closedAt" field.</summary>
  public const int ClosedAtFieldNumber = 11;
  /// <summary>
  /// Field 11 is a plain varint; its tag 88 is 11 &lt;&lt; 3 with wire type 0.
  /// </summary>
  private long closedAt_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long ClosedAt {
    get { return closedAt_; }
    set {
      closedAt_ = value;
    }
  }

  /// <summary>Field number for the "payout_history" field.</summary>
  public const int PayoutHistoryFieldNumber = 12;
  /// <summary>
  /// 98 is field 12 with wire type 2 (12 &lt;&lt; 3 | 2 = 98); each payout entry is parsed by
  /// PCashdeskPayoutInfo.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayoutInfo> _repeated_payoutHistory_codec
      = pb::FieldCodec.ForMessage(98, global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayoutInfo.Parser);
  private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayoutInfo> payoutHistory_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayoutInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PCashdeskPayoutInfo> PayoutHistory {
    get { return payoutHistory_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as-cast turns null or any other type into null, for which the typed overload returns
    // false.
    return Equals(other as PBallsReceipt);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(PBallsReceipt other) {
    // A null argument is never equal, and the same instance is equal without comparing any fields.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares fields in declaration order and stops at the first difference. The repeated fields
    // compare element by element, so the same positions in a different order make the receipts
    // unequal.
    if (ReceiptId != other.ReceiptId) return false;
    if (Status != other.Status) return false;
    if (TotalWin != other.TotalWin) return false;
    if (TotalBet != other.TotalBet) return false;
    if (PendingWin != other.PendingWin) return false;
    if (Pin != other.Pin) return false;
    if(!positions_.Equals(other.positions_)) return false;
    if (ClosedAt != other.ClosedAt) return false;
    if(!payoutHistory_.Equals(other.payoutHistory_)) return false;
    // Unknown fields take part too, so two receipts whose known fields match but whose
    // unrecognized data differs are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each scalar that differs from its default, matching the
    // set of fields that get serialized. The two repeated lists are mixed in every time, even when
    // empty.
    int hash = 1;
    if (ReceiptId.Length != 0) hash ^= ReceiptId.GetHashCode();
    if (Status != global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase.Unspecified) hash ^= Status.GetHashCode();
    if (TotalWin != 0L) hash ^= TotalWin.GetHashCode();
    if (TotalBet != 0L) hash ^= TotalBet.GetHashCode();
    if (PendingWin != 0L) hash ^= PendingWin.GetHashCode();
    if (Pin.Length != 0) hash ^= Pin.GetHashCode();
    hash ^= positions_.GetHashCode();
    if (ClosedAt != 0L) hash ^= ClosedAt.GetHashCode();
    hash ^= payoutHistory_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces the JSON diagnostic form for logs and debugging. This is not the wire format and is
    // not meant to be parsed back.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage hands the stream's buffer to InternalWriteTo through IBufferMessage, so all
    // field logic lives in that method.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 10 is field 1 with wire type 2 (length-delimited); an empty string is skipped.
    if (ReceiptId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ReceiptId);
    }
    if (Status != global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase.Unspecified) {
      // Tag 16 is field 2 as a varint, and the enum goes out as its integer value.
      output.WriteRawTag(16);
      output.WriteEnum((int) Status);
    }
    if (TotalWin != 0L) {
      // Tags 24, 32 and 40 are fields 3, 4 and 5 as varints; each is written only when non-zero.
      output.WriteRawTag(24);
      output.WriteInt64(TotalWin);
    }
    if (TotalBet != 0L) {
      output.WriteRawTag(32);
      output.WriteInt64(TotalBet);
    }
    if (PendingWin != 0L) {
      output.WriteRawTag(40);
      output.WriteInt64(PendingWin);
    }
    if (Pin.Length != 0) {
      // Tag 50 is field 6, length-delimited like the receipt id.
      output.WriteRawTag(50);
      output.WriteString(Pin);
    }
    // Each position is written as tag 82, a length and that position's own bytes, and an empty
    // list writes nothing. It sits between fields 6 and 11 so the output stays in ascending field
    // order.
    positions_.WriteTo(ref output, _repeated_positions_codec);
    if (ClosedAt != 0L) {
      output.WriteRawTag(88);
      output.WriteInt64(ClosedAt);
    }
    // Payout entries go out last among the known fields, each as tag 98 followed by a
    // length-prefixed record.
    payoutHistory_.WriteTo(ref output, _repeated_payoutHistory_codec);
    if (_unknownFields != null) {
      // Unrecognized fields kept from an earlier parse are appended after all known fields.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Mirrors InternalWriteTo branch by branch, and the two must change together or the runtime
    // will size buffers wrongly. The leading 1 is the tag byte: every single-field tag here is
    // below 128 and fits in one varint byte. For example, ReceiptId "abc" adds 1 + (1 length byte
    // + 3) = 5.
    int size = 0;
    if (ReceiptId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ReceiptId);
    }
    if (Status != global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase.Unspecified) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
    }
    if (TotalWin != 0L) {
      // Negative int64 values take ten varint bytes, so TotalWin = -1 adds 1 + 10 = 11 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalWin);
    }
    if (TotalBet != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalBet);
    }
    if (PendingWin != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(PendingWin);
    }
    if (Pin.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Pin);
    }
    // The codec's size includes each element's tag and length prefix as well as the element's own
    // CalculateSize.
    size += positions_.CalculateSize(_repeated_positions_codec);
    if (ClosedAt != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(ClosedAt);
    }
    size += payoutHistory_.CalculateSize(_repeated_payoutHistory_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(PBallsReceipt other) {
    // Merging null is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a zero or empty field in other leaves this receipt's
    // value in place. Merging a TotalWin of 0 into one of 500 keeps 500.
    if (other.ReceiptId.Length != 0) {
      ReceiptId = other.ReceiptId;
    }
    if (other.Status != global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase.Unspecified) {
      Status = other.Status;
    }
    if (other.TotalWin != 0L) {
      TotalWin = other.TotalWin;
    }
    if (other.TotalBet != 0L) {
      TotalBet = other.TotalBet;
    }
    if (other.PendingWin != 0L) {
      PendingWin = other.PendingWin;
    }
    if (other.Pin.Length != 0) {
      Pin = other.Pin;
    }
    // Repeated fields append rather than replace: 2 positions here plus 3 in other gives 5, with
    // this receipt's entries first.
    positions_.Add(other.positions_);
    if (other.ClosedAt != 0L) {
      ClosedAt = other.ClosedAt;
    }
    payoutHistory_.Add(other.payoutHistory_);
    // Unknown fields from both sides are combined, and the helper returns a set to store even when
    // this side was still null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom. Parsed data is merged into the existing contents,
    // so reading into a non-empty receipt appends to its lists.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, or at the end of the current nested message's
    // limit, and that ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Matching is on the whole tag, so a known field number that arrives with an unexpected
          // wire type also lands in the unknown fields instead of being misread.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // For scalar fields a later occurrence overwrites an earlier one, so if field 1
            // appears twice the last value wins.
            ReceiptId = input.ReadString();
            break;
          }
          case 16: {
            // ReadEnum yields an int, and the cast keeps values not declared in PCashdeskBetPhase
            // as their raw number instead of rejecting them.
            Status = (global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase) input.ReadEnum();
            break;
          }
          case 24: {
            TotalWin = input.ReadInt64();
            break;
          }
          case 32: {
            TotalBet = input.ReadInt64();
            break;
          }
          case 40: {
            PendingWin = input.ReadInt64();
            break;
          }
          case 50: {
            Pin = input.ReadString();
            break;
          }
          case 82: {
            // Each tag-82 record is parsed into a new PBallsReceiptPosition by the codec's parser
            // and appended to the list.
            positions_.AddEntriesFrom(ref input, _repeated_positions_codec);
            break;
          }
          case 88: {
            ClosedAt = input.ReadInt64();
            break;
          }
          case 98: {
            payoutHistory_.AddEntriesFrom(ref input, _repeated_payoutHistory_codec);
            break;
          }
        }
    }
  }

}

/// <summary>
/// One position within a receipt: scalar fields 1 to 8 and a repeated unsigned-number list at field
/// 20. It follows the same write, size, merge and parse pattern as the receipt.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class PBallsReceiptPosition : pb::IMessage<PBallsReceiptPosition>, pb::IBufferMessage {
  /// <summary>
  /// A shared parser; the receipt's positions codec uses it to build each nested entry.
  /// </summary>
  private static readonly pb::MessageParser<PBallsReceiptPosition> _parser = new pb::MessageParser<PBallsReceiptPosition>(() => new PBallsReceiptPosition());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<PBallsReceiptPosition> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 3 in the file descriptor's message list, which must match the registration order for
    // reflection to describe this type.
    get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoVsportModuleBallsReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PBallsReceiptPosition() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PBallsReceiptPosition(PBallsReceiptPosition other) : this() {
    // Scalars and the string are copied directly, and the numbers list is cloned so the copy owns
    // its own list.
    betId_ = other.betId_;
    game_ = other.game_;
    round_ = other.round_;
    betAmount_ = other.betAmount_;
    kf_ = other.kf_;
    win_ = other.win_;
    status_ = other.status_;
    roundShift_ = other.roundShift_;
    numbers_ = other.numbers_.Clone();
    // Unknown fields are carried over so the copy re-serializes them.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PBallsReceiptPosition Clone() {
    return new PBallsReceiptPosition(this);
  }

  /// <summary>Field number for the "bet_id" field.</summary>
  public const int BetIdFieldNumber = 1;
  /// <summary>
  /// A signed 32-bit value written as a plain varint, so negative ids cost ten bytes on the wire.
  /// </summary>
  private int betId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int BetId {
    get { return betId_; }
    set {
      betId_ = value;
    }
  }

  /// <summary>Field number for the "game" field.</summary>
  public const int GameFieldNumber = 2;
  /// <summary>
  /// Empty by default and null-checked by the setter, so Length checks never meet null.
  /// </summary>
  private string game_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Game {
    get { return game_; }
    set {
      game_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "round" field.</summary>
  public const int RoundFieldNumber = 3;
  /// <summary>
  /// An unsigned 64-bit value, written and read with the UInt64 varint methods rather than the
  /// Int64 ones.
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

  /// <summary>Field number for the "bet_amount" field.</summary>
  public const int BetAmountFieldNumber = 4;
  private long betAmount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long BetAmount {
    get { return betAmount_; }
    set {
      betAmount_ = value;
    }
  }

  /// <summary>Field number for the "kf" field.</summary>
  public const int KfFieldNumber = 5;
  /// <summary>
  /// Stored and compared as a signed 64-bit integer like BetAmount and Win; zero is treated as
  /// absent.
  /// </summary>
  private long kf_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Kf {
    get { return kf_; }
    set {
      kf_ = value;
    }
  }

  /// <summary>Field number for the "win" field.</summary>
  public const int WinFieldNumber = 6;
  private long win_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Win {
    get { return win_; }
    set {
      win_ = value;
    }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 7;
  /// <summary>
  /// Unspecified counts as not set and is skipped in every write, size, hash and merge step.
  /// </summary>
  private global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase status_ = global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase.Unspecified;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "round_shift" field.</summary>
  public const int RoundShiftFieldNumber = 8;
  /// <summary>
  /// Unsigned 32-bit value; zero is never written.
  /// </summary>
  private uint roundShift_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint RoundShift {
    get { return roundShift_; }
    set {
      roundShift_ = value;
    }
  }

  /// <summary>Field number for the "numbers" field.</summary>
  public const int NumbersFieldNumber = 20;
  /// <summary>
  /// 162 is field 20 with wire type 2 (20 &lt;&lt; 3 | 2), so the numbers are written packed: one
  /// tag and one length cover all values. Because 162 exceeds 127, the tag takes two varint bytes,
  /// which the codec counts.
  /// </summary>
  private static readonly pb::FieldCodec<uint> _repeated_numbers_codec
      = pb::FieldCodec.ForUInt32(162);
  /// <summary>
  /// Readonly list exposed only through its getter; callers edit its contents in place.
  /// </summary>
  private readonly pbc::RepeatedField<uint> numbers_ = new pbc::RepeatedField<uint>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<uint> Numbers {
    get { return numbers_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // Any object that is not a PBallsReceiptPosition becomes null and compares unequal.
    return Equals(other as PBallsReceiptPosition);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(PBallsReceiptPosition other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Field-by-field comparison that stops at the first mismatch; the numbers list must match in
    // both order and count.
    if (BetId != other.BetId) return false;
    if (Game != other.Game) return false;
    if (Round != other.Round) return false;
    if (BetAmount != other.BetAmount) return false;
    if (Kf != other.Kf) return false;
    if (Win != other.Win) return false;
    if (Status != other.Status) return false;
    if (RoundShift != other.RoundShift) return false;
    if(!numbers_.Equals(other.numbers_)) return false;
    // Differing unknown fields alone are enough to make two positions unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Seeded with 1; only non-default scalars are XORed in, while the numbers list always
    // contributes.
    int hash = 1;
    if (BetId != 0) hash ^= BetId.GetHashCode();
    if (Game.Length != 0) hash ^= Game.GetHashCode();
    if (Round != 0UL) hash ^= Round.GetHashCode();
    if (BetAmount != 0L) hash ^= BetAmount.GetHashCode();
    if (Kf != 0L) hash ^= Kf.GetHashCode();
    if (Win != 0L) hash ^= Win.GetHashCode();
    if (Status != global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase.Unspecified) hash ^= Status.GetHashCode();
    if (RoundShift != 0) hash ^= RoundShift.GetHashCode();
    hash ^= numbers_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // JSON diagnostic text for logs and debugging, not the binary form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Routes through WriteRawMessage into InternalWriteTo.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (BetId != 0) {
      // Tag 8 is field 1 as a varint.
      output.WriteRawTag(8);
      output.WriteInt32(BetId);
    }
    if (Game.Length != 0) {
      // Tag 18 is field 2, length-delimited.
      output.WriteRawTag(18);
      output.WriteString(Game);
    }
    if (Round != 0UL) {
      // Tags 24, 32, 40 and 48 are fields 3 to 6 as varints, each written only when non-zero.
      output.WriteRawTag(24);
      output.WriteUInt64(Round);
    }
    if (BetAmount != 0L) {
      output.WriteRawTag(32);
      output.WriteInt64(BetAmount);
    }
    if (Kf != 0L) {
      output.WriteRawTag(40);
      output.WriteInt64(Kf);
    }
    if (Win != 0L) {
      output.WriteRawTag(48);
      output.WriteInt64(Win);
    }
    if (Status != global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase.Unspecified) {
      // Tags 56 and 64 are fields 7 and 8 as varints.
      output.WriteRawTag(56);
      output.WriteEnum((int) Status);
    }
    if (RoundShift != 0) {
      output.WriteRawTag(64);
      output.WriteUInt32(RoundShift);
    }
    // Packed output: the two-byte tag 162, a byte length, then each value as a varint. For numbers
    // 1, 2 and 300, the length is 4 (one byte each for 1 and 2, two for 300), and an empty list
    // writes nothing.
    numbers_.WriteTo(ref output, _repeated_numbers_codec);
    if (_unknownFields != null) {
      // Unknown fields come after all known fields.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Follows InternalWriteTo branch by branch. The 1 is the one-byte tag for fields 1 to 8, and
    // BetId = -1 costs 1 + 10 bytes because negative int32 values are sign-extended to ten varint
    // bytes.
    int size = 0;
    if (BetId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(BetId);
    }
    if (Game.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Game);
    }
    if (Round != 0UL) {
      size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Round);
    }
    if (BetAmount != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(BetAmount);
    }
    if (Kf != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Kf);
    }
    if (Win != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Win);
    }
    if (Status != global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase.Unspecified) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
    }
    if (RoundShift != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RoundShift);
    }
    // For numbers 1, 2 and 300 this adds 2 tag bytes + 1 length byte + 4 data bytes = 7.
    size += numbers_.CalculateSize(_repeated_numbers_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(PBallsReceiptPosition other) {
    // A null source changes nothing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging a Win of 0 leaves the existing Win untouched.
    if (other.BetId != 0) {
      BetId = other.BetId;
    }
    if (other.Game.Length != 0) {
      Game = other.Game;
    }
    if (other.Round != 0UL) {
      Round = other.Round;
    }
    if (other.BetAmount != 0L) {
      BetAmount = other.BetAmount;
    }
    if (other.Kf != 0L) {
      Kf = other.Kf;
    }
    if (other.Win != 0L) {
      Win = other.Win;
    }
    if (other.Status != global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase.Unspecified) {
      Status = other.Status;
    }
    if (other.RoundShift != 0) {
      RoundShift = other.RoundShift;
    }
    // Numbers are appended after the existing ones, not replaced.
    numbers_.Add(other.numbers_);
    // Unknown fields from both sides are combined into the stored set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Parsed fields merge into the current contents, so numbers read here are appended to any
    // already present.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // The loop ends when ReadTag returns 0 at the end of this position's bytes or of the whole
    // input.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Covers both unrecognized field numbers and known numbers arriving with an unexpected
            // wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            BetId = input.ReadInt32();
            break;
          }
          case 18: {
            Game = input.ReadString();
            break;
          }
          case 24: {
            Round = input.ReadUInt64();
            break;
          }
          case 32: {
            BetAmount = input.ReadInt64();
            break;
          }
          case 40: {
            Kf = input.ReadInt64();
            break;
          }
          case 48: {
            Win = input.ReadInt64();
            break;
          }
          case 56: {
            // Values outside PCashdeskBetPhase's declared members survive as their raw integer.
            Status = (global::SolreTec.Internal.Proto.GalleNo.PCashdeskBetPhase) input.ReadEnum();
            break;
          }
          case 64: {
            RoundShift = input.ReadUInt32();
            break;
          }
          // Accepts both 162 (packed) and 160 (field 20 as a single varint), so input using either
          // encoding fills the same list. AddEntriesFrom looks at the tag to decide which way to
          // read.
          case 162:
          case 160: {
            numbers_.AddEntriesFrom(ref input, _repeated_numbers_codec);
            break;
          }
        }
    }
  }

}

#endregion

}

#endregion Designer generated code
