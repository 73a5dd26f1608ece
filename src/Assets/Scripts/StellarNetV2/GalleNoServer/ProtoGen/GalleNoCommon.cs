/*
 * Three protobuf message types for prize pool data: a line holding seven int64 settings, an
 * interval paired with a probability, and a pool that holds a list of lines plus an interval. Each
 * type writes itself through WriteTo and InternalWriteTo, and CalculateSize must agree byte for
 * byte with what InternalWriteTo emits. Each type reads through InternalMergeFrom, which switches
 * on wire tags and keeps unrecognised tags in _unknownFields so they are written back out
 * unchanged. Zero counts as unset everywhere: zero fields are not written, not hashed, and never
 * copied by MergeFrom. Each Descriptor is looked up by its index in GalleNoCommonReflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace SolreTec.Internal.Proto.GalleNo {
  /// <summary>
  /// Message with seven int64 fields numbered 1 to 7, each using varint wire type 0, so each tag is
  /// the field number shifted left by three (field 4 gives tag 32).
  /// </summary>
  public sealed class PPrizePoolLine : pb::IMessage<PPrizePoolLine>, pb::IBufferMessage {
    /// <summary>
    /// One shared parser whose factory creates an empty instance per parse; PPrizePool also uses it
    /// to decode each entry of its Lines list.
    /// </summary>
    private static readonly pb::MessageParser<PPrizePoolLine> _parser = new pb::MessageParser<PPrizePoolLine>(() => new PPrizePoolLine());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; clone, equality, hashing, writing
    /// and sizing all carry it along.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PPrizePoolLine> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // The index must match this message's position in the descriptor's type list, or reflection
      // and JSON formatting would describe the wrong message.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoCommonReflection.Descriptor.MessageTypes[11]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PPrizePoolLine() {
    }

    /// <summary>
    /// Every field is a long, so direct assignment copies it; the unknown-field set is cloned so
    /// the copy and the source do not share it.
    /// </summary>
    public PPrizePoolLine(PPrizePoolLine other) : this() {
      currentRtp_ = other.currentRtp_;
      probability_ = other.probability_;
      setGeneratorRtp_ = other.setGeneratorRtp_;
      setMaxWin_ = other.setMaxWin_;
      setDropPercent_ = other.setDropPercent_;
      setLuckyBetPercent_ = other.setLuckyBetPercent_;
      setMaxKf_ = other.setMaxKf_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PPrizePoolLine Clone() {
      return new PPrizePoolLine(this);
    }

    /// <summary>
    /// Field 1 with wire type 0 gives tag (1 &lt;&lt; 3) | 0 = 8, the value that InternalWriteTo
    /// and InternalMergeFrom use.
    /// </summary>
    public const int CurrentRtpFieldNumber = 1;
    private long currentRtp_;
    public long CurrentRtp {
      get { return currentRtp_; }
      set {
        currentRtp_ = value;
      }
    }

    public const int ProbabilityFieldNumber = 2;
    private long probability_;
    public long Probability {
      get { return probability_; }
      set {
        probability_ = value;
      }
    }

    public const int SetGeneratorRtpFieldNumber = 3;
    private long setGeneratorRtp_;
    public long SetGeneratorRtp {
      get { return setGeneratorRtp_; }
      set {
        setGeneratorRtp_ = value;
      }
    }

    public const int SetMaxWinFieldNumber = 4;
    private long setMaxWin_;
    public long SetMaxWin {
      get { return setMaxWin_; }
      set {
        setMaxWin_ = value;
      }
    }

    public const int SetDropPercentFieldNumber = 5;
    private long setDropPercent_;
    public long SetDropPercent {
      get { return setDropPercent_; }
      set {
        setDropPercent_ = value;
      }
    }

    public const int SetLuckyBetPercentFieldNumber = 6;
    private long setLuckyBetPercent_;
    public long SetLuckyBetPercent {
      get { return setLuckyBetPercent_; }
      set {
        setLuckyBetPercent_ = value;
      }
    }

    public const int SetMaxKfFieldNumber = 7;
    private long setMaxKf_;
    public long SetMaxKf {
      get { return setMaxKf_; }
      set {
        setMaxKf_ = value;
      }
    }

    public override bool Equals(object other) {
      // The as-cast turns an object of any other type into null, so the typed overload returns
      // false for it.
      return Equals(other as PPrizePoolLine);
    }

    /// <summary>
    /// A null argument is unequal and the same reference is equal; otherwise each field is
    /// compared, then the unknown fields, where static Equals treats two null sets as equal.
    /// </summary>
    public bool Equals(PPrizePoolLine other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CurrentRtp != other.CurrentRtp) return false;
      if (Probability != other.Probability) return false;
      if (SetGeneratorRtp != other.SetGeneratorRtp) return false;
      if (SetMaxWin != other.SetMaxWin) return false;
      if (SetDropPercent != other.SetDropPercent) return false;
      if (SetLuckyBetPercent != other.SetLuckyBetPercent) return false;
      if (SetMaxKf != other.SetMaxKf) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-zero fields, so an instance with all fields zero
      // hashes to 1, the same as a fresh instance.
      int hash = 1;
      if (CurrentRtp != 0L) hash ^= CurrentRtp.GetHashCode();
      if (Probability != 0L) hash ^= Probability.GetHashCode();
      if (SetGeneratorRtp != 0L) hash ^= SetGeneratorRtp.GetHashCode();
      if (SetMaxWin != 0L) hash ^= SetMaxWin.GetHashCode();
      if (SetDropPercent != 0L) hash ^= SetDropPercent.GetHashCode();
      if (SetLuckyBetPercent != 0L) hash ^= SetLuckyBetPercent.GetHashCode();
      if (SetMaxKf != 0L) hash ^= SetMaxKf.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into the explicit InternalWriteTo below through IBufferMessage.
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in field-number order, each as a one-byte tag followed by a varint. For
      // example, CurrentRtp = 5 writes the bytes 8 and 5. A zero field is skipped, and a reader
      // treats it as zero anyway.
      if (CurrentRtp != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(CurrentRtp);
      }
      if (Probability != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Probability);
      }
      if (SetGeneratorRtp != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(SetGeneratorRtp);
      }
      if (SetMaxWin != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(SetMaxWin);
      }
      if (SetDropPercent != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(SetDropPercent);
      }
      if (SetLuckyBetPercent != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(SetLuckyBetPercent);
      }
      if (SetMaxKf != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(SetMaxKf);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      // Each non-zero field costs one tag byte plus its varint length. SetMaxWin = 300 needs 2
      // varint bytes, so it adds 3. A negative long always encodes as 10 varint bytes.
      int size = 0;
      if (CurrentRtp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(CurrentRtp);
      }
      if (Probability != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Probability);
      }
      if (SetGeneratorRtp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SetGeneratorRtp);
      }
      if (SetMaxWin != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SetMaxWin);
      }
      if (SetDropPercent != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SetDropPercent);
      }
      if (SetLuckyBetPercent != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SetLuckyBetPercent);
      }
      if (SetMaxKf != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SetMaxKf);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PPrizePoolLine other) {
      // A null argument leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-zero values are copied, so a zero in other can never clear a value already set
      // here.
      if (other.CurrentRtp != 0L) {
        CurrentRtp = other.CurrentRtp;
      }
      if (other.Probability != 0L) {
        Probability = other.Probability;
      }
      if (other.SetGeneratorRtp != 0L) {
        SetGeneratorRtp = other.SetGeneratorRtp;
      }
      if (other.SetMaxWin != 0L) {
        SetMaxWin = other.SetMaxWin;
      }
      if (other.SetDropPercent != 0L) {
        SetDropPercent = other.SetDropPercent;
      }
      if (other.SetLuckyBetPercent != 0L) {
        SetLuckyBetPercent = other.SetLuckyBetPercent;
      }
      if (other.SetMaxKf != 0L) {
        SetMaxKf = other.SetMaxKf;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Goes through ReadRawMessage, which drives the explicit InternalMergeFrom below.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a known field appears
      // more than once, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number sent with a different wire type,
            // is read and kept as an unknown field, so it survives a later write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            CurrentRtp = input.ReadInt64();
            break;
          }
          case 16: {
            Probability = input.ReadInt64();
            break;
          }
          case 24: {
            SetGeneratorRtp = input.ReadInt64();
            break;
          }
          case 32: {
            SetMaxWin = input.ReadInt64();
            break;
          }
          case 40: {
            SetDropPercent = input.ReadInt64();
            break;
          }
          case 48: {
            SetLuckyBetPercent = input.ReadInt64();
            break;
          }
          case 56: {
            SetMaxKf = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Message with Probability as field 1 and Interval as field 2, even though the properties are
  /// declared in the opposite order.
  /// </summary>
  public sealed class PPrizePoolInterval : pb::IMessage<PPrizePoolInterval>, pb::IBufferMessage {
    private static readonly pb::MessageParser<PPrizePoolInterval> _parser = new pb::MessageParser<PPrizePoolInterval>(() => new PPrizePoolInterval());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PPrizePoolInterval> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoCommonReflection.Descriptor.MessageTypes[12]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PPrizePoolInterval() {
    }

    public PPrizePoolInterval(PPrizePoolInterval other) : this() {
      interval_ = other.interval_;
      probability_ = other.probability_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PPrizePoolInterval Clone() {
      return new PPrizePoolInterval(this);
    }

    /// <summary>
    /// Field 2 as uint32 varint, tag 16.
    /// </summary>
    public const int IntervalFieldNumber = 2;
    private uint interval_;
    public uint Interval {
      get { return interval_; }
      set {
        interval_ = value;
      }
    }

    /// <summary>
    /// Field 1 as int64 varint, tag 8.
    /// </summary>
    public const int ProbabilityFieldNumber = 1;
    private long probability_;
    public long Probability {
      get { return probability_; }
      set {
        probability_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PPrizePoolInterval);
    }

    public bool Equals(PPrizePoolInterval other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Interval != other.Interval) return false;
      if (Probability != other.Probability) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Interval != 0) hash ^= Interval.GetHashCode();
      if (Probability != 0L) hash ^= Probability.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes Probability first because output follows field-number order, not the order the
      // properties are declared in.
      if (Probability != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Probability);
      }
      if (Interval != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Interval);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      // Addition does not depend on order, so the sizes here may be summed in any order and still
      // match InternalWriteTo.
      if (Interval != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Interval);
      }
      if (Probability != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Probability);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PPrizePoolInterval other) {
      if (other == null) {
        return;
      }
      // As in the other types, a zero Interval or Probability in other does not overwrite the
      // value here.
      if (other.Interval != 0) {
        Interval = other.Interval;
      }
      if (other.Probability != 0L) {
        Probability = other.Probability;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Tag 8 sets Probability and tag 16 sets Interval; anything else goes to the unknown-field
      // set.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Probability = input.ReadInt64();
            break;
          }
          case 16: {
            Interval = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Message holding a repeated list of PPrizePoolLine entries as field 1 and a uint32 Interval as
  /// field 2.
  /// </summary>
  public sealed class PPrizePool : pb::IMessage<PPrizePool>, pb::IBufferMessage {
    private static readonly pb::MessageParser<PPrizePool> _parser = new pb::MessageParser<PPrizePool>(() => new PPrizePool());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PPrizePool> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoCommonReflection.Descriptor.MessageTypes[13]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public PPrizePool() {
    }

    public PPrizePool(PPrizePool other) : this() {
      // Cloning the repeated field also clones each line message, so editing the copy's lines
      // leaves the source unchanged.
      lines_ = other.lines_.Clone();
      interval_ = other.interval_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public PPrizePool Clone() {
      return new PPrizePool(this);
    }

    public const int LinesFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (length-delimited); the codec frames each line with its
    /// length and decodes it with PPrizePoolLine.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PPrizePoolLine> _repeated_lines_codec
        = pb::FieldCodec.ForMessage(10, global::SolreTec.Internal.Proto.GalleNo.PPrizePoolLine.Parser);
    /// <summary>
    /// The list is readonly and Lines has no setter, so callers change its contents through the
    /// list itself (Add, Clear, indexer) rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPrizePoolLine> lines_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPrizePoolLine>();
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPrizePoolLine> Lines {
      get { return lines_; }
    }

    public const int IntervalFieldNumber = 2;
    private uint interval_;
    public uint Interval {
      get { return interval_; }
      set {
        interval_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as PPrizePool);
    }

    public bool Equals(PPrizePool other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the count, then each line in order using
      // PPrizePoolLine.Equals.
      if(!lines_.Equals(other.lines_)) return false;
      if (Interval != other.Interval) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      // The list hash is always mixed in, even when the list is empty, unlike the scalar fields.
      hash ^= lines_.GetHashCode();
      if (Interval != 0) hash ^= Interval.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes each line as tag 10, then a length, then the line's own bytes; an empty list writes
      // nothing.
      lines_.WriteTo(ref output, _repeated_lines_codec);
      if (Interval != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(Interval);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      // Includes the tag byte and length prefix for every entry, not just the line payloads.
      size += lines_.CalculateSize(_repeated_lines_codec);
      if (Interval != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Interval);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(PPrizePool other) {
      if (other == null) {
        return;
      }
      // Lines from other are appended, not replaced. Merging a pool with 3 lines into one with 2
      // leaves 5 lines, while Interval follows the same non-zero-overwrite rule as the scalar
      // fields.
      lines_.Add(other.lines_);
      if (other.Interval != 0) {
        Interval = other.Interval;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag-10 occurrence reads one length-delimited line and appends it, so a pool's
            // lines accumulate across the stream in the order they arrive.
            lines_.AddEntriesFrom(ref input, _repeated_lines_codec);
            break;
          }
          case 16: {
            Interval = input.ReadUInt32();
            break;
          }
        }
      }
    }
  }
}

#endregion
