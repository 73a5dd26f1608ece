/*
 * Holds one admin-side local jackpot setting (id, name, min and max borders, start value, percent,
 * minimum bet and order) as a protobuf message and converts it to and from the protobuf wire
 * format. Parsing goes through the static Parser, which makes an empty instance and fills it in
 * InternalMergeFrom. Writing goes through WriteTo into InternalWriteTo, and CalculateSize gives
 * the byte count in advance. Fields at zero or empty are not written, counted or merged, so a
 * default value and an absent field look the same. Tags the code does not recognise are kept in
 * _unknownFields and carried through copying, merging, equality and output.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace SolreTec.Internal.Proto.GalleNo {

  /// <summary>
  /// Локальный джекпот
  /// </summary>
  public sealed partial class PAdminLocalJackpotConfig : pb::IMessage<PAdminLocalJackpotConfig>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory lambda hands the parser a new, empty message for each parse, so parsing never
    /// writes into an instance the caller already holds.
    /// </summary>
    private static readonly pb::MessageParser<PAdminLocalJackpotConfig> _parser = new pb::MessageParser<PAdminLocalJackpotConfig>(() => new PAdminLocalJackpotConfig());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; hashing, writing and sizing skip
    /// it while it is null, so a message with only known fields carries nothing extra.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PAdminLocalJackpotConfig> Parser { get { return _parser; } }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Zero is the default and means "not set": such an Id is not written to the wire and does not
    /// overwrite anything in MergeFrom.
    /// </summary>
    private ulong id_;

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// Starts as "" rather than null, and the Name setter rejects null, so the Name.Length checks
    /// in hashing, writing, sizing and merging never meet a null string.
    /// </summary>
    private string name_ = "";

    /// <summary>Field number for the "border_min" field.</summary>
    public const int BorderMinFieldNumber = 4;
    /// <summary>
    /// Declared before border_max but numbered 4 against its 3, so the write path, which emits
    /// fields by number, puts BorderMax bytes ahead of BorderMin bytes.
    /// </summary>
    private long borderMin_;

    /// <summary>Field number for the "border_max" field.</summary>
    public const int BorderMaxFieldNumber = 3;
    private long borderMax_;

    /// <summary>Field number for the "start_value" field.</summary>
    public const int StartValueFieldNumber = 5;
    private long startValue_;

    /// <summary>Field number for the "percent" field.</summary>
    public const int PercentFieldNumber = 6;
    private long percent_;

    /// <summary>Field number for the "min_bet" field.</summary>
    public const int MinBetFieldNumber = 7;
    private long minBet_;

    /// <summary>Field number for the "order" field.</summary>
    public const int OrderFieldNumber = 8;
    /// <summary>
    /// Sent as an int32 varint, where a negative value sign-extends to 64 bits and takes 10 bytes;
    /// for example Order = -1 costs 1 tag byte plus 10 value bytes.
    /// </summary>
    private int order_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9 selects this message's entry from the admin schema's message list; the same static
      // descriptor serves reflection and the JSON formatting used by ToString.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoAdminReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Forwards to the static property, so code holding only an IMessage reference gets the same
      // descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PAdminLocalJackpotConfig() {
      // If no other part of this partial class implements OnConstruction, the language drops this
      // call and construction does nothing extra.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PAdminLocalJackpotConfig(PAdminLocalJackpotConfig other) : this() {
      // Chaining to this() runs OnConstruction before the copy. Every known field is a value type
      // or an immutable string, so copying the fields gives a copy independent of the source; only
      // the unknown-field set needs its own Clone.
      id_ = other.id_;
      name_ = other.name_;
      borderMin_ = other.borderMin_;
      borderMax_ = other.borderMax_;
      startValue_ = other.startValue_;
      percent_ = other.percent_;
      minBet_ = other.minBet_;
      order_ = other.order_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PAdminLocalJackpotConfig Clone() {
      // Delegates to the copy constructor, so a clone also carries the source's unknown fields.
      return new PAdminLocalJackpotConfig(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ulong Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        // CheckNotNull throws on null instead of storing it; an empty string is accepted and is
        // then treated as an unset name everywhere else.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long BorderMin {
      get { return borderMin_; }
      set {
        // Setters take any value; nothing here checks how BorderMin, BorderMax and StartValue
        // relate to one another.
        borderMin_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long BorderMax {
      get { return borderMax_; }
      set {
        borderMax_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long StartValue {
      get { return startValue_; }
      set {
        startValue_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long Percent {
      get { return percent_; }
      set {
        percent_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long MinBet {
      get { return minBet_; }
      set {
        minBet_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Order {
      get { return order_; }
      set {
        order_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns an object of another type into null, which the typed overload answers
      // with false.
      return Equals(other as PAdminLocalJackpotConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(PAdminLocalJackpotConfig other) {
      // Null is never equal; the reference check that follows lets an instance compared with
      // itself skip the field comparisons.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      // String != compares by ordinal value, not by reference, so two separately parsed equal
      // names match.
      if (Name != other.Name) return false;
      if (BorderMin != other.BorderMin) return false;
      if (BorderMax != other.BorderMax) return false;
      if (StartValue != other.StartValue) return false;
      if (Percent != other.Percent) return false;
      if (MinBet != other.MinBet) return false;
      if (Order != other.Order) return false;
      // The static object.Equals treats two null sets as equal and a null set against a non-null
      // one as unequal, so a message that picked up unknown tags differs from one that did not.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only fields that differ from their defaults, the same fields
      // Equals can tell apart, so equal messages always hash alike.
      int hash = 1;
      if (Id != 0UL) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (BorderMin != 0L) hash ^= BorderMin.GetHashCode();
      if (BorderMax != 0L) hash ^= BorderMax.GetHashCode();
      if (StartValue != 0L) hash ^= StartValue.GetHashCode();
      if (Percent != 0L) hash ^= Percent.GetHashCode();
      if (MinBet != 0L) hash ^= MinBet.GetHashCode();
      if (Order != 0) hash ^= Order.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Gives the JSON diagnostic form built from the descriptor rather than a field-by-field
      // text.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes the output into InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each raw tag is (field number << 3) | wire type; 8 is field 1 with wire type 0 (varint).
      if (Id != 0UL) {
        output.WriteRawTag(8);
        output.WriteUInt64(Id);
      }
      if (Name.Length != 0) {
        // 18 is field 2 with wire type 2 (length-delimited), followed by the UTF-8 length and
        // bytes.
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (BorderMax != 0L) {
        // 24 is field 3, which is BorderMax, so it goes out before BorderMin's tag 32 (field 4).
        output.WriteRawTag(24);
        output.WriteInt64(BorderMax);
      }
      if (BorderMin != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(BorderMin);
      }
      if (StartValue != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(StartValue);
      }
      if (Percent != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(Percent);
      }
      if (MinBet != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(MinBet);
      }
      if (Order != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Order);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after all known ones, in the form they were read.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Each known field costs 1 tag byte, since all field numbers here are below 16, plus its
      // value length; for example Id = 300 adds 1 + 2 = 3 bytes, and Name = "abc" adds 1 + (1
      // length byte + 3) = 5.
      int size = 0;
      if (Id != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (BorderMin != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(BorderMin);
      }
      if (BorderMax != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(BorderMax);
      }
      if (StartValue != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartValue);
      }
      if (Percent != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Percent);
      }
      if (MinBet != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MinBet);
      }
      if (Order != 0) {
        // A negative Order counts as 10 value bytes, matching what WriteInt32 emits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Order);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(PAdminLocalJackpotConfig other) {
      // Merging in null changes nothing.
      if (other == null) {
        return;
      }
      // Only non-default values from other overwrite this message's fields, so a zero there cannot
      // clear a value here; if this Percent is 5 and other's is 0, it stays 5.
      if (other.Id != 0UL) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.BorderMin != 0L) {
        BorderMin = other.BorderMin;
      }
      if (other.BorderMax != 0L) {
        BorderMax = other.BorderMax;
      }
      if (other.StartValue != 0L) {
        StartValue = other.StartValue;
      }
      if (other.Percent != 0L) {
        Percent = other.Percent;
      }
      if (other.MinBet != 0L) {
        MinBet = other.MinBet;
      }
      if (other.Order != 0) {
        Order = other.Order;
      }
      // Unknown fields are combined rather than replaced, so tags from both messages survive.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges into the current values rather than resetting them first; to get only what was
      // read, call it on a new instance, as Parser does.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a field appears more
      // than once, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below, including a known field number with an unexpected wire
            // type (field 1 sent length-delimited arrives as tag 10), is stored as an unknown
            // field instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Id = input.ReadUInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            // Tag 24 is field 3, so it fills BorderMax even though BorderMin is declared first in
            // the class.
            BorderMax = input.ReadInt64();
            break;
          }
          case 32: {
            BorderMin = input.ReadInt64();
            break;
          }
          case 40: {
            StartValue = input.ReadInt64();
            break;
          }
          case 48: {
            Percent = input.ReadInt64();
            break;
          }
          case 56: {
            MinBet = input.ReadInt64();
            break;
          }
          case 64: {
            Order = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Messages
#endregion Designer generated code
