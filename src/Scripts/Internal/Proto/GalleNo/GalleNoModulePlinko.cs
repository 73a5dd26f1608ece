/*
 * Defines two protocol-buffer message types for plinko play: one drop's result, whose free_spins
 * field can hold further results of the same type, and a top-win record holding a pay amount and a
 * creation value. Each type writes its known fields and then its unknown fields in
 * InternalWriteTo, and CalculateSize must predict exactly that byte count. Parsing reads tags in
 * InternalMergeFrom until the input ends, and any field with an unknown tag is kept in
 * _unknownFields so it survives a later write. A scalar field equal to zero is never written, is
 * skipped by hashing and is ignored by MergeFrom, so zero and absent cannot be told apart. Both
 * descriptors are looked up by position in GalleNoModulePlinkoReflection.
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
  /// Holds one drop's three unsigned amounts, a bucket index, event strings and per-bucket
  /// multipliers, plus a free_spins list of nested drop results, so one message can carry a tree of
  /// drops.
  /// </summary>
  public sealed class PPlinkoDropResult : pb::IMessage<PPlinkoDropResult>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Every parse starts from a fresh empty instance made by this factory, so no state carries
    /// over from an earlier parse.
    /// </summary>
    private static readonly pb::MessageParser<PPlinkoDropResult> _parser = new pb::MessageParser<PPlinkoDropResult>(() => new PPlinkoDropResult());
    /// <summary>
    /// Stays null until a tag with no matching case is parsed. Equals, hashing, writing and sizing
    /// all include it, so fields this class does not know about still round-trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PPlinkoDropResult> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The index is this message's position in the reflection descriptor's list of message types,
      // and PPlinkoTopWin uses the next slot, 4. If the messages are reordered there, these
      // indices must change with them.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModulePlinkoReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPlinkoDropResult() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPlinkoDropResult(PPlinkoDropResult other) : this() {
      // Scalars are copied by value. Each list is replaced by its Clone, so adding to or removing
      // from the copy's lists leaves the source's lists unchanged.
      win_ = other.win_;
      totalWin_ = other.totalWin_;
      totalPay_ = other.totalPay_;
      bucketIndex_ = other.bucketIndex_;
      events_ = other.events_.Clone();
      bucketMultipliers_ = other.bucketMultipliers_.Clone();
      freeSpins_ = other.freeSpins_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPlinkoDropResult Clone() {
      return new PPlinkoDropResult(this);
    }

    /// <summary>Field number for the "win" field.</summary>
    public const int WinFieldNumber = 1;
    /// <summary>
    /// Defaults to 0. A value of 0 also means "not sent", because the message tracks no separate
    /// presence flag.
    /// </summary>
    private ulong win_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong Win {
      get { return win_; }
      set {
        win_ = value;
      }
    }

    /// <summary>Field number for the "total_win" field.</summary>
    public const int TotalWinFieldNumber = 2;
    private ulong totalWin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong TotalWin {
      get { return totalWin_; }
      set {
        totalWin_ = value;
      }
    }

    /// <summary>Field number for the "total_pay" field.</summary>
    public const int TotalPayFieldNumber = 3;
    private ulong totalPay_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong TotalPay {
      get { return totalPay_; }
      set {
        totalPay_ = value;
      }
    }

    /// <summary>Field number for the "bucket_index" field.</summary>
    public const int BucketIndexFieldNumber = 4;
    /// <summary>
    /// Signed. Bucket 0 is never written, so a drop into bucket 0 and a message with no bucket
    /// decode the same way.
    /// </summary>
    private int bucketIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BucketIndex {
      get { return bucketIndex_; }
      set {
        bucketIndex_ = value;
      }
    }

    /// <summary>Field number for the "events" field.</summary>
    public const int EventsFieldNumber = 5;
    /// <summary>
    /// Tag 42 is field 5 with wire type 2, so each string is written as its own tag, length and
    /// bytes entry.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_events_codec
        = pb::FieldCodec.ForString(42);
    private readonly pbc::RepeatedField<string> events_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Events {
      get { return events_; }
    }

    /// <summary>Field number for the "bucket_multipliers" field.</summary>
    public const int BucketMultipliersFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 with the length-delimited wire type, so writing packs all multipliers into
    /// one block after a single tag and length. Parsing also accepts tag 48.
    /// </summary>
    private static readonly pb::FieldCodec<uint> _repeated_bucketMultipliers_codec
        = pb::FieldCodec.ForUInt32(50);
    private readonly pbc::RepeatedField<uint> bucketMultipliers_ = new pbc::RepeatedField<uint>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<uint> BucketMultipliers {
      get { return bucketMultipliers_; }
    }

    /// <summary>Field number for the "free_spins" field.</summary>
    public const int FreeSpinsFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7 as a length-delimited message, and entries are parsed with this class's
    /// own Parser. Nesting depth is therefore bounded only by the input stream's recursion limit.
    /// </summary>
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PPlinkoDropResult> _repeated_freeSpins_codec
        = pb::FieldCodec.ForMessage(58, global::SolreTec.Internal.Proto.GalleNo.PPlinkoDropResult.Parser);
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPlinkoDropResult> freeSpins_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPlinkoDropResult>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPlinkoDropResult> FreeSpins {
      get { return freeSpins_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PPlinkoDropResult);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PPlinkoDropResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalars are compared first so most unequal messages are rejected cheaply. Lists are then
      // compared element by element in order, and comparing freeSpins_ recurses into every nested
      // result.
      if (Win != other.Win) return false;
      if (TotalWin != other.TotalWin) return false;
      if (TotalPay != other.TotalPay) return false;
      if (BucketIndex != other.BucketIndex) return false;
      if(!events_.Equals(other.events_)) return false;
      if(!bucketMultipliers_.Equals(other.bucketMultipliers_)) return false;
      if(!freeSpins_.Equals(other.freeSpins_)) return false;
      // The static object.Equals returns true when both sets are null, so two messages that never
      // saw an unknown tag compare equal here.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Zero scalars are skipped, which gives a field holding the default the same hash as an
      // absent field and keeps the hash consistent with Equals.
      int hash = 1;
      if (Win != 0UL) hash ^= Win.GetHashCode();
      if (TotalWin != 0UL) hash ^= TotalWin.GetHashCode();
      if (TotalPay != 0UL) hash ^= TotalPay.GetHashCode();
      if (BucketIndex != 0) hash ^= BucketIndex.GetHashCode();
      hash ^= events_.GetHashCode();
      hash ^= bucketMultipliers_.GetHashCode();
      hash ^= freeSpins_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as protobuf JSON for logging and debugging. The 64-bit amount fields
      // appear as quoted strings in that output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage goes through the IBufferMessage.InternalWriteTo below, so changes to the
      // encoding belong there.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in field-number order, each as a one-byte tag and then a varint. For
      // example, Win = 300 is written as the bytes 0x08, 0xAC, 0x02.
      if (Win != 0UL) {
        output.WriteRawTag(8);
        output.WriteUInt64(Win);
      }
      if (TotalWin != 0UL) {
        output.WriteRawTag(16);
        output.WriteUInt64(TotalWin);
      }
      if (TotalPay != 0UL) {
        output.WriteRawTag(24);
        output.WriteUInt64(TotalPay);
      }
      // A negative BucketIndex is sign-extended to a 10-byte varint, so it takes 11 bytes with its
      // tag.
      if (BucketIndex != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(BucketIndex);
      }
      // An empty list writes nothing, so an empty list and a list that was never set look the same
      // on the wire.
      events_.WriteTo(ref output, _repeated_events_codec);
      bucketMultipliers_.WriteTo(ref output, _repeated_bucketMultipliers_codec);
      freeSpins_.WriteTo(ref output, _repeated_freeSpins_codec);
      // Unknown fields go last, after every known field.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Each branch must mirror InternalWriteTo exactly, or callers that size a buffer first will
      // get a mismatch. Every tag here is one byte because all field numbers are below 16, so Win
      // = 300 adds 1 + 2 = 3.
      int size = 0;
      if (Win != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Win);
      }
      if (TotalWin != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(TotalWin);
      }
      if (TotalPay != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(TotalPay);
      }
      if (BucketIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BucketIndex);
      }
      size += events_.CalculateSize(_repeated_events_codec);
      size += bucketMultipliers_.CalculateSize(_repeated_bucketMultipliers_codec);
      size += freeSpins_.CalculateSize(_repeated_freeSpins_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PPlinkoDropResult other) {
      // Merging from null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // A scalar is overwritten only when the other value is nonzero, so a merge can never reset a
      // field back to 0.
      if (other.Win != 0UL) {
        Win = other.Win;
      }
      if (other.TotalWin != 0UL) {
        TotalWin = other.TotalWin;
      }
      if (other.TotalPay != 0UL) {
        TotalPay = other.TotalPay;
      }
      if (other.BucketIndex != 0) {
        BucketIndex = other.BucketIndex;
      }
      // Lists are appended rather than replaced. For example, events ["a"] merged with ["b"] gives
      // ["a", "b"], and merging the same source twice duplicates its entries.
      events_.Add(other.events_);
      bucketMultipliers_.Add(other.bucketMultipliers_);
      freeSpins_.Add(other.freeSpins_);
      // The other message's unknown fields are combined into this instance's unknown fields.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Like the write path, this goes through InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the end of a nested message's length
      // limit, which is what stops this loop for each free-spin entry.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed below is kept rather than dropped, so newer fields still round-trip
          // through this class.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // When a scalar tag appears more than once, each read overwrites the last, so the final
          // occurrence wins.
          case 8: {
            Win = input.ReadUInt64();
            break;
          }
          case 16: {
            TotalWin = input.ReadUInt64();
            break;
          }
          case 24: {
            TotalPay = input.ReadUInt64();
            break;
          }
          case 32: {
            BucketIndex = input.ReadInt32();
            break;
          }
          case 42: {
            events_.AddEntriesFrom(ref input, _repeated_events_codec);
            break;
          }
          // Tag 50 reads a packed block of multipliers and tag 48 reads one unpacked varint. Both
          // encodings end up in the same list.
          case 50:
          case 48: {
            bucketMultipliers_.AddEntriesFrom(ref input, _repeated_bucketMultipliers_codec);
            break;
          }
          // Each occurrence of tag 58 adds one nested result, built by a recursive parse.
          case 58: {
            freeSpins_.AddEntriesFrom(ref input, _repeated_freeSpins_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds a pay amount and a signed 64-bit creation value, with the same zero-means-absent rules
  /// as PPlinkoDropResult.
  /// </summary>
  public sealed class PPlinkoTopWin : pb::IMessage<PPlinkoTopWin>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PPlinkoTopWin> _parser = new pb::MessageParser<PPlinkoTopWin>(() => new PPlinkoTopWin());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PPlinkoTopWin> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // This is the slot after PPlinkoDropResult's index 3 in the same descriptor list.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModulePlinkoReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPlinkoTopWin() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPlinkoTopWin(PPlinkoTopWin other) : this() {
      // Both fields are value types, so the copy shares nothing with the source except through the
      // cloned unknown-field set.
      pay_ = other.pay_;
      createdAt_ = other.createdAt_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPlinkoTopWin Clone() {
      return new PPlinkoTopWin(this);
    }

    /// <summary>Field number for the "pay" field.</summary>
    public const int PayFieldNumber = 1;
    private ulong pay_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong Pay {
      get { return pay_; }
      set {
        pay_ = value;
      }
    }

    /// <summary>Field number for the "created_at" field.</summary>
    public const int CreatedAtFieldNumber = 2;
    /// <summary>
    /// Encoded as plain int64, not zigzag, so a negative value costs 10 varint bytes on the wire.
    /// </summary>
    private long createdAt_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long CreatedAt {
      get { return createdAt_; }
      set {
        createdAt_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PPlinkoTopWin);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PPlinkoTopWin other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Pay is compared before CreatedAt, and unknown fields take part in equality just as they do
      // for drop results.
      if (Pay != other.Pay) return false;
      if (CreatedAt != other.CreatedAt) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Zero fields contribute nothing, which matches Equals treating absent and zero alike.
      if (Pay != 0UL) hash ^= Pay.GetHashCode();
      if (CreatedAt != 0L) hash ^= CreatedAt.GetHashCode();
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
      // Field 1 uses tag 8 and field 2 uses tag 16, both as varints. A CreatedAt of 0 is omitted
      // entirely.
      if (Pay != 0UL) {
        output.WriteRawTag(8);
        output.WriteUInt64(Pay);
      }
      if (CreatedAt != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(CreatedAt);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must stay in step with InternalWriteTo. For example, Pay = 1 adds 1 tag byte and 1 value
      // byte, for 2.
      int size = 0;
      if (Pay != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Pay);
      }
      if (CreatedAt != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(CreatedAt);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PPlinkoTopWin other) {
      if (other == null) {
        return;
      }
      // Nonzero values overwrite, while zeros in the other message leave the current values in
      // place.
      if (other.Pay != 0UL) {
        Pay = other.Pay;
      }
      if (other.CreatedAt != 0L) {
        CreatedAt = other.CreatedAt;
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
      // This loop reads tags until ReadTag returns 0, and any unknown tag is kept in
      // _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Pay = input.ReadUInt64();
            break;
          }
          case 16: {
            CreatedAt = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
