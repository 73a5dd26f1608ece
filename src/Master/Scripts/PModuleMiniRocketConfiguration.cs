/*
 * Defines a configuration message with an optional nested Generator, a list of unsigned bet
 * amounts, a MaxWin value and an optional PFormats sub-message, and Generator in turn holds scalar
 * settings and a list of GeneratorPrizePool entries. Each of the three message classes follows one
 * cycle: a static MessageParser builds empty instances, InternalMergeFrom reads tagged fields from
 * a ParseContext into private fields, and InternalWriteTo writes them back in field-number order,
 * skipping scalars at their default and null sub-messages. CalculateSize mirrors InternalWriteTo
 * case for case, so a parent can write a correct length prefix before the body. Tags with no case
 * go into _unknownFields and are written again on output, so a read-then-write round trip keeps
 * data these classes have no member for.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {
#region Messages
/// <summary>
/// Top-level message whose four fields carry numbers 1 to 4, as the FieldNumber constants give;
/// equality, hashing, cloning and merging all walk the same four fields plus the unknown-field set.
/// </summary>
public sealed class PModuleMiniRocketConfiguration : pb::IMessage<PModuleMiniRocketConfiguration>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared by all callers; its factory returns a fresh empty instance, and parsing works by
  /// merging the input into that blank message.
  /// </summary>
  private static readonly pb::MessageParser<PModuleMiniRocketConfiguration> _parser = new pb::MessageParser<PModuleMiniRocketConfiguration>(() => new PModuleMiniRocketConfiguration());
  /// <summary>
  /// Stays null until the first unrecognised field is read, which is why each direct use below
  /// checks for null first and the rest go through UnknownFieldSet static helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<PModuleMiniRocketConfiguration> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 selects this message from the file's top-level message types; it has to match the
    // message's position in the schema, or reflection and JSON formatting would describe a
    // different message.
    get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleMiniRocketReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PModuleMiniRocketConfiguration() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PModuleMiniRocketConfiguration(PModuleMiniRocketConfiguration other) : this() {
    // Sub-messages are cloned rather than shared, so changing the copy's Generator or Formats
    // leaves the source's untouched; a null field stays null.
    generator_ = other.generator_ != null ? other.generator_.Clone() : null;
    // Elements are ulong values, so cloning the list gives a copy fully independent of the source.
    bets_ = other.bets_.Clone();
    maxWin_ = other.maxWin_;
    formats_ = other.formats_ != null ? other.formats_.Clone() : null;
    // Unknown fields are copied too, so the clone writes the same unrecognised data as the
    // original.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PModuleMiniRocketConfiguration Clone() {
    return new PModuleMiniRocketConfiguration(this);
  }

  /// <summary>Field number for the "generator" field.</summary>
  public const int GeneratorFieldNumber = 1;
  /// <summary>
  /// Null means absent: InternalWriteTo emits nothing for it and CalculateSize adds nothing,
  /// whereas scalar fields count as absent when they hold their default value.
  /// </summary>
  private global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Types.Generator generator_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Types.Generator Generator {
    get { return generator_; }
    // Unlike Generator.Name, this setter has no null check, so assigning null marks the field
    // absent again.
    set {
      generator_ = value;
    }
  }

  /// <summary>Field number for the "bets" field.</summary>
  public const int BetsFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 with wire type 2, so the list is written packed: one tag, one total byte
  /// length, then the values as back-to-back varints.
  /// </summary>
  private static readonly pb::FieldCodec<ulong> _repeated_bets_codec
      = pb::FieldCodec.ForUInt64(18);
  /// <summary>
  /// Readonly and never null, hence no setter: callers edit the returned list in place, and only
  /// the copy constructor assigns a fresh clone.
  /// </summary>
  private readonly pbc::RepeatedField<ulong> bets_ = new pbc::RepeatedField<ulong>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<ulong> Bets {
    get { return bets_; }
  }

  /// <summary>Field number for the "max_win" field.</summary>
  public const int MaxWinFieldNumber = 3;
  /// <summary>
  /// Zero is the default and counts as absent: a zero value is not written, not sized, not hashed
  /// and not merged over another value.
  /// </summary>
  private ulong maxWin_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public ulong MaxWin {
    get { return maxWin_; }
    set {
      maxWin_ = value;
    }
  }

  /// <summary>Field number for the "formats" field.</summary>
  public const int FormatsFieldNumber = 4;
  /// <summary>
  /// Optional sub-message handled like generator_: null means absent, and MergeFrom or parsing
  /// create it the first time it is needed.
  /// </summary>
  private global::SolreTec.Internal.Proto.GalleNo.PFormats formats_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::SolreTec.Internal.Proto.GalleNo.PFormats Formats {
    get { return formats_; }
    set {
      formats_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The as cast gives null for any other type, which the typed overload turns into false.
    return Equals(other as PModuleMiniRocketConfiguration);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(PModuleMiniRocketConfiguration other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two nulls as equal and otherwise defers to the Generator's own
    // field-by-field Equals.
    if (!object.Equals(Generator, other.Generator)) return false;
    // RepeatedField equality compares count and elements in order, so the same bets in a different
    // order are unequal.
    if(!bets_.Equals(other.bets_)) return false;
    if (MaxWin != other.MaxWin) return false;
    if (!object.Equals(Formats, other.Formats)) return false;
    // Unknown fields take part, so two messages with equal known fields but different unrecognised
    // data compare unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only fields that are present, matching what Equals compares, so
    // equal messages produce equal hashes.
    int hash = 1;
    if (generator_ != null) hash ^= Generator.GetHashCode();
    hash ^= bets_.GetHashCode();
    if (MaxWin != 0UL) hash ^= MaxWin.GetHashCode();
    if (formats_ != null) hash ^= Formats.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Produces JSON text meant for logs and debugging output, not for parsing back into a message.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage hands this message to the IBufferMessage.InternalWriteTo below, so the field
    // order is defined in one place.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (generator_ != null) {
      // Tag 10 is field 1 with wire type 2; WriteMessage writes the sub-message's byte length
      // before its body.
      output.WriteRawTag(10);
      output.WriteMessage(Generator);
    }
    // Writes nothing for an empty list; for bets 1 and 300 it writes tag 18, length 3, then 1 and
    // the two-byte varint 172, 2.
    bets_.WriteTo(ref output, _repeated_bets_codec);
    if (MaxWin != 0UL) {
      // Tag 24 is field 3 with wire type 0, a plain varint.
      output.WriteRawTag(24);
      output.WriteUInt64(MaxWin);
    }
    if (formats_ != null) {
      // Tag 34 is field 4 with wire type 2, length-delimited like the Generator.
      output.WriteRawTag(34);
      output.WriteMessage(Formats);
    }
    // Unknown fields are written after all known ones, whatever position they had in the input.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Has to agree with InternalWriteTo case for case; a mismatch would make a parent's length
    // prefix disagree with the bytes that follow it.
    int size = 0;
    if (generator_ != null) {
      // The 1 is the one-byte tag; ComputeMessageSize adds the length prefix and body, so a
      // Generator with a 5-byte body adds 1 + 1 + 5 = 7.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Generator);
    }
    // Covers the tag, the packed length and every varint; an empty list adds 0.
    size += bets_.CalculateSize(_repeated_bets_codec);
    if (MaxWin != 0UL) {
      // MaxWin 1000 needs a two-byte varint, so this adds 1 + 2 = 3.
      size += 1 + pb::CodedOutputStream.ComputeUInt64Size(MaxWin);
    }
    if (formats_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Formats);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(PModuleMiniRocketConfiguration other) {
    // A null source is ignored rather than rejected.
    if (other == null) {
      return;
    }
    // Sub-messages merge recursively, so an existing Generator keeps any field the source leaves
    // at its default instead of being replaced wholesale.
    if (other.generator_ != null) {
      if (generator_ == null) {
        Generator = new global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Types.Generator();
      }
      Generator.MergeFrom(other.Generator);
    }
    // Bets are appended, not replaced: merging [5] into [1, 2] yields [1, 2, 5], and duplicate
    // values are kept.
    bets_.Add(other.bets_);
    // A zero in the source cannot overwrite a non-zero MaxWin here, because zero is not told apart
    // from absent.
    if (other.MaxWin != 0UL) {
      MaxWin = other.MaxWin;
    }
    if (other.formats_ != null) {
      if (formats_ == null) {
        Formats = new global::SolreTec.Internal.Proto.GalleNo.PFormats();
      }
      Formats.MergeFrom(other.Formats);
    }
    // Combines both unknown sets; a null on either side is handled by the helper.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads fields until the input ends, merging them into whatever this instance already holds.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length-delimited sub-message,
    // which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag without a case, including a known field number arriving with an unexpected
          // wire type, is stored as unknown rather than causing a failure.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Several occurrences of field 1 merge into the same Generator instead of the last one
          // replacing the others.
          if (generator_ == null) {
            Generator = new global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Types.Generator();
          }
          input.ReadMessage(Generator);
          break;
        }
        case 18:
        // Accepts both the packed form, tag 18, and the one-value-per-tag varint form, tag 16
        // (field 2, wire type 0); AddEntriesFrom appends in either case, so a stream may mix them.
        case 16: {
          bets_.AddEntriesFrom(ref input, _repeated_bets_codec);
          break;
        }
        case 24: {
          // If field 3 appears more than once, the last value read wins.
          MaxWin = input.ReadUInt64();
          break;
        }
        case 34: {
          if (formats_ == null) {
            Formats = new global::SolreTec.Internal.Proto.GalleNo.PFormats();
          }
          input.ReadMessage(Formats);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the PModuleMiniRocketConfiguration message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static class Types {
    /// <summary>
    /// Nested message with seven scalar settings and a repeated list of GeneratorPrizePool entries;
    /// it is reached through the outer message's field 1 and repeats the parse, write, size, merge
    /// and equality pattern.
    /// </summary>
    public sealed class Generator : pb::IMessage<Generator>
        , pb::IBufferMessage
    {
      private static readonly pb::MessageParser<Generator> _parser = new pb::MessageParser<Generator>(() => new Generator());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pb::MessageParser<Generator> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Index 0 among the outer message's nested types, while GeneratorPrizePool uses index 1;
        // both must match the nested types' order in the schema.
        get { return global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public Generator() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public Generator(Generator other) : this() {
        // Strings are immutable in .NET, so sharing the reference cannot let the copy alter the
        // source's name.
        name_ = other.name_;
        disabled_ = other.disabled_;
        betTime_ = other.betTime_;
        winTime_ = other.winTime_;
        tickInterval_ = other.tickInterval_;
        rtp_ = other.rtp_;
        dropPercent_ = other.dropPercent_;
        // RepeatedField.Clone clones each message element, so editing a prize pool entry in the
        // copy leaves the original's entry unchanged.
        prizePool_ = other.prizePool_.Clone();
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public Generator Clone() {
        return new Generator(this);
      }

      /// <summary>Field number for the "name" field.</summary>
      public const int NameFieldNumber = 1;
      /// <summary>
      /// Starts as the empty string and is never null; the empty string counts as absent for
      /// writing, hashing and merging.
      /// </summary>
      private string name_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string Name {
        get { return name_; }
        set {
          // Throws ArgumentNullException on null, which keeps the Name.Length checks in the other
          // methods from failing.
          name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "disabled" field.</summary>
      public const int DisabledFieldNumber = 2;
      private bool disabled_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Disabled {
        get { return disabled_; }
        set {
          disabled_ = value;
        }
      }

      /// <summary>Field number for the "bet_time" field.</summary>
      public const int BetTimeFieldNumber = 3;
      /// <summary>
      /// Signed 64-bit value written with WriteInt64, a plain varint, so any negative value
      /// occupies ten bytes on the wire.
      /// </summary>
      private long betTime_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public long BetTime {
        get { return betTime_; }
        set {
          betTime_ = value;
        }
      }

      /// <summary>Field number for the "win_time" field.</summary>
      public const int WinTimeFieldNumber = 4;
      private long winTime_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public long WinTime {
        get { return winTime_; }
        set {
          winTime_ = value;
        }
      }

      /// <summary>Field number for the "tick_interval" field.</summary>
      public const int TickIntervalFieldNumber = 5;
      /// <summary>
      /// Unsigned 32-bit varint; values below 128 take one byte.
      /// </summary>
      private uint tickInterval_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public uint TickInterval {
        get { return tickInterval_; }
        set {
          tickInterval_ = value;
        }
      }

      /// <summary>Field number for the "rtp" field.</summary>
      public const int RtpFieldNumber = 6;
      /// <summary>
      /// Zero is treated as absent like the other scalars; Equals compares this value by bit
      /// pattern instead of with ==.
      /// </summary>
      private double rtp_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public double Rtp {
        get { return rtp_; }
        set {
          rtp_ = value;
        }
      }

      /// <summary>Field number for the "drop_percent" field.</summary>
      public const int DropPercentFieldNumber = 7;
      /// <summary>
      /// Signed 64-bit like BetTime, so a negative value also costs ten bytes when written.
      /// </summary>
      private long dropPercent_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public long DropPercent {
        get { return dropPercent_; }
        set {
          dropPercent_ = value;
        }
      }

      /// <summary>Field number for the "prize_pool" field.</summary>
      public const int PrizePoolFieldNumber = 8;
      /// <summary>
      /// Tag 66 is field 8 with wire type 2; message lists cannot be packed, so each entry gets its
      /// own tag and length.
      /// </summary>
      private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Types.GeneratorPrizePool> _repeated_prizePool_codec
          = pb::FieldCodec.ForMessage(66, global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Types.GeneratorPrizePool.Parser);
      /// <summary>
      /// Readonly and never null, so the list is changed in place through PrizePool and has no
      /// setter.
      /// </summary>
      private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Types.GeneratorPrizePool> prizePool_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Types.GeneratorPrizePool>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Types.GeneratorPrizePool> PrizePool {
        get { return prizePool_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as Generator);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(Generator other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // Fields are compared in field-number order and the method returns at the first mismatch.
        if (Name != other.Name) return false;
        if (Disabled != other.Disabled) return false;
        if (BetTime != other.BetTime) return false;
        if (WinTime != other.WinTime) return false;
        if (TickInterval != other.TickInterval) return false;
        // Bitwise comparison makes a NaN Rtp equal to itself, which == would not, so Equals stays
        // reflexive for every Rtp value.
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Rtp, other.Rtp)) return false;
        if (DropPercent != other.DropPercent) return false;
        if(!prizePool_.Equals(other.prizePool_)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        // Only non-default fields are mixed in, matching the write path where defaults count as
        // absent.
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (Disabled != false) hash ^= Disabled.GetHashCode();
        if (BetTime != 0L) hash ^= BetTime.GetHashCode();
        if (WinTime != 0L) hash ^= WinTime.GetHashCode();
        if (TickInterval != 0) hash ^= TickInterval.GetHashCode();
        // Hashes through the same bitwise comparer that Equals uses, so Rtp values that Equals
        // treats as equal give the same hash.
        if (Rtp != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Rtp);
        if (DropPercent != 0L) hash ^= DropPercent.GetHashCode();
        hash ^= prizePool_.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (Name.Length != 0) {
          // Tag 10 is field 1 with wire type 2; the string is written as a length followed by its
          // UTF-8 bytes.
          output.WriteRawTag(10);
          output.WriteString(Name);
        }
        if (Disabled != false) {
          // Tag 16 is field 2 as a varint; a true value is written as the single byte 1.
          output.WriteRawTag(16);
          output.WriteBool(Disabled);
        }
        if (BetTime != 0L) {
          output.WriteRawTag(24);
          output.WriteInt64(BetTime);
        }
        if (WinTime != 0L) {
          output.WriteRawTag(32);
          output.WriteInt64(WinTime);
        }
        if (TickInterval != 0) {
          output.WriteRawTag(40);
          output.WriteUInt32(TickInterval);
        }
        if (Rtp != 0D) {
          // Tag 49 is field 6 with wire type 1, a fixed eight-byte little-endian double.
          output.WriteRawTag(49);
          output.WriteDouble(Rtp);
        }
        if (DropPercent != 0L) {
          output.WriteRawTag(56);
          output.WriteInt64(DropPercent);
        }
        // Writes one tagged, length-prefixed entry per element in list order; an empty list writes
        // nothing.
        prizePool_.WriteTo(ref output, _repeated_prizePool_codec);
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        // ComputeStringSize counts the UTF-8 byte length plus its varint prefix, so a name "ab"
        // adds 1 + 1 + 2 = 4.
        if (Name.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
        }
        if (Disabled != false) {
          // One tag byte plus one byte for the bool, since only true is ever written.
          size += 1 + 1;
        }
        if (BetTime != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(BetTime);
        }
        if (WinTime != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(WinTime);
        }
        if (TickInterval != 0) {
          size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TickInterval);
        }
        if (Rtp != 0D) {
          // One tag byte plus the fixed eight bytes of a double, whatever value it holds.
          size += 1 + 8;
        }
        if (DropPercent != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(DropPercent);
        }
        // Adds tag, length prefix and body for each entry, calling each entry's own CalculateSize.
        size += prizePool_.CalculateSize(_repeated_prizePool_codec);
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(Generator other) {
        if (other == null) {
          return;
        }
        // Each scalar is copied only when non-default in the source, so a merge can set Disabled
        // to true but never back to false.
        if (other.Name.Length != 0) {
          Name = other.Name;
        }
        if (other.Disabled != false) {
          Disabled = other.Disabled;
        }
        if (other.BetTime != 0L) {
          BetTime = other.BetTime;
        }
        if (other.WinTime != 0L) {
          WinTime = other.WinTime;
        }
        if (other.TickInterval != 0) {
          TickInterval = other.TickInterval;
        }
        if (other.Rtp != 0D) {
          Rtp = other.Rtp;
        }
        if (other.DropPercent != 0L) {
          DropPercent = other.DropPercent;
        }
        // Entries are appended after the existing ones; entries equal to existing ones are not
        // collapsed.
        prizePool_.Add(other.prizePool_);
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              // Assigns through the Name setter, so the not-null check applies to parsed input as
              // well.
              Name = input.ReadString();
              break;
            }
            case 16: {
              Disabled = input.ReadBool();
              break;
            }
            case 24: {
              BetTime = input.ReadInt64();
              break;
            }
            case 32: {
              WinTime = input.ReadInt64();
              break;
            }
            case 40: {
              TickInterval = input.ReadUInt32();
              break;
            }
            case 49: {
              // Reads a fixed eight bytes; an Rtp sent with any other wire type has a different
              // tag and ends up in unknown fields.
              Rtp = input.ReadDouble();
              break;
            }
            case 56: {
              DropPercent = input.ReadInt64();
              break;
            }
            case 66: {
              // Each tag 66 occurrence parses one entry and appends it, so entries keep their wire
              // order.
              prizePool_.AddEntriesFrom(ref input, _repeated_prizePool_codec);
              break;
            }
          }
        }
      }

    }

    /// <summary>
    /// Flat message of seven signed 64-bit fields numbered 1 to 7, each a varint; with no
    /// sub-messages or lists, cloning and merging reduce to copying values.
    /// </summary>
    public sealed class GeneratorPrizePool : pb::IMessage<GeneratorPrizePool>
        , pb::IBufferMessage
    {
      private static readonly pb::MessageParser<GeneratorPrizePool> _parser = new pb::MessageParser<GeneratorPrizePool>(() => new GeneratorPrizePool());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pb::MessageParser<GeneratorPrizePool> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // Index 1 among the outer message's nested types, following Generator at index 0.
        get { return global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketConfiguration.Descriptor.NestedTypes[1]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public GeneratorPrizePool() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public GeneratorPrizePool(GeneratorPrizePool other) : this() {
        // All fields are long values, so plain assignment gives a copy fully independent of the
        // source.
        currentRtp_ = other.currentRtp_;
        probabilityPercent_ = other.probabilityPercent_;
        setGeneratorRtp_ = other.setGeneratorRtp_;
        setMaxWin_ = other.setMaxWin_;
        setDropPercent_ = other.setDropPercent_;
        setLuckyBetPercent_ = other.setLuckyBetPercent_;
        setMaxKf_ = other.setMaxKf_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public GeneratorPrizePool Clone() {
        return new GeneratorPrizePool(this);
      }

      /// <summary>Field number for the "current_rtp" field.</summary>
      public const int CurrentRtpFieldNumber = 1;
      private long currentRtp_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public long CurrentRtp {
        get { return currentRtp_; }
        set {
          currentRtp_ = value;
        }
      }

      /// <summary>Field number for the "probability_percent" field.</summary>
      public const int ProbabilityPercentFieldNumber = 2;
      private long probabilityPercent_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public long ProbabilityPercent {
        get { return probabilityPercent_; }
        set {
          probabilityPercent_ = value;
        }
      }

      /// <summary>Field number for the "set_generator_rtp" field.</summary>
      public const int SetGeneratorRtpFieldNumber = 3;
      private long setGeneratorRtp_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public long SetGeneratorRtp {
        get { return setGeneratorRtp_; }
        set {
          setGeneratorRtp_ = value;
        }
      }

      /// <summary>Field number for the "set_max_win" field.</summary>
      public const int SetMaxWinFieldNumber = 4;
      private long setMaxWin_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public long SetMaxWin {
        get { return setMaxWin_; }
        set {
          setMaxWin_ = value;
        }
      }

      /// <summary>Field number for the "set_drop_percent" field.</summary>
      public const int SetDropPercentFieldNumber = 5;
      private long setDropPercent_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public long SetDropPercent {
        get { return setDropPercent_; }
        set {
          setDropPercent_ = value;
        }
      }

      /// <summary>Field number for the "set_lucky_bet_percent" field.</summary>
      public const int SetLuckyBetPercentFieldNumber = 6;
      private long setLuckyBetPercent_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public long SetLuckyBetPercent {
        get { return setLuckyBetPercent_; }
        set {
          setLuckyBetPercent_ = value;
        }
      }

      /// <summary>Field number for the "set_max_kf" field.</summary>
      public const int SetMaxKfFieldNumber = 7;
      private long setMaxKf_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public long SetMaxKf {
        get { return setMaxKf_; }
        set {
          setMaxKf_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as GeneratorPrizePool);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(GeneratorPrizePool other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // Compares the seven fields in field-number order, returning at the first difference.
        if (CurrentRtp != other.CurrentRtp) return false;
        if (ProbabilityPercent != other.ProbabilityPercent) return false;
        if (SetGeneratorRtp != other.SetGeneratorRtp) return false;
        if (SetMaxWin != other.SetMaxWin) return false;
        if (SetDropPercent != other.SetDropPercent) return false;
        if (SetLuckyBetPercent != other.SetLuckyBetPercent) return false;
        if (SetMaxKf != other.SetMaxKf) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        // Skipping zero fields keeps the hash consistent with the write path, where zero counts as
        // absent.
        if (CurrentRtp != 0L) hash ^= CurrentRtp.GetHashCode();
        if (ProbabilityPercent != 0L) hash ^= ProbabilityPercent.GetHashCode();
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

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // Tags 8 through 56 step by 8 because each is the field number shifted left three bits
        // with wire type 0; field 7 gives 7 * 8 = 56.
        if (CurrentRtp != 0L) {
          output.WriteRawTag(8);
          output.WriteInt64(CurrentRtp);
        }
        if (ProbabilityPercent != 0L) {
          output.WriteRawTag(16);
          output.WriteInt64(ProbabilityPercent);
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

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (CurrentRtp != 0L) {
          // ComputeInt64Size gives 1 to 10 bytes: CurrentRtp 150 takes 2, so this adds 3, while
          // any negative value takes 10 and adds 11.
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(CurrentRtp);
        }
        if (ProbabilityPercent != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(ProbabilityPercent);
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
        // Counts any retained unknown fields so the size matches what InternalWriteTo emits for
        // them.
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(GeneratorPrizePool other) {
        if (other == null) {
          return;
        }
        // A zero in the source leaves the current value in place, since zero cannot be told apart
        // from absent.
        if (other.CurrentRtp != 0L) {
          CurrentRtp = other.CurrentRtp;
        }
        if (other.ProbabilityPercent != 0L) {
          ProbabilityPercent = other.ProbabilityPercent;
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
        // Keeps unrecognised data from both instances so a later write emits all of it.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        // Loops until ReadTag returns 0 at the end of this message's bytes.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Field numbers above 7, or known numbers with an unexpected wire type, are stored
              // rather than rejected.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              // A repeated occurrence of field 1 overwrites the earlier value, so the last one
              // read wins.
              CurrentRtp = input.ReadInt64();
              break;
            }
            case 16: {
              ProbabilityPercent = input.ReadInt64();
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

  }
  #endregion

}

#endregion Designer generated code
}
