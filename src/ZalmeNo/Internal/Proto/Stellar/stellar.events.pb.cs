/*
 * Two protobuf message classes hold configuration values: PEventGeneratorConfigurationPilot
 * carries six scalar fields, and PEventPrizePoolConfiguration carries three doubles plus an
 * optional nested Pilot message. Each class reads and writes the protobuf binary wire format
 * through the Google.Protobuf buffer interfaces. WriteTo and MergeFrom(CodedInputStream) hand off
 * to InternalWriteTo and InternalMergeFrom, and CalculateSize must agree byte for byte with what
 * InternalWriteTo emits. Scalar fields equal to zero count as unset, so they are neither written
 * nor copied by MergeFrom, and unrecognized tags are kept and written back so data survives a
 * parse-and-write round trip. The prize pool owns its Pilot: cloning copies it deeply, and merging
 * merges into it.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace ZalmeNo.Internal.Proto.Stellar {
  public sealed partial class PEventGeneratorConfigurationPilot : pb::IMessage<PEventGeneratorConfigurationPilot>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates an empty instance; the parse methods then fill that
    /// instance through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<PEventGeneratorConfigurationPilot> _parser = new pb::MessageParser<PEventGeneratorConfigurationPilot>(() => new PEventGeneratorConfigurationPilot());
    /// <summary>
    /// Holds fields read from input whose tags this class does not handle. It stays null until the
    /// first such field arrives, and every member that uses it either checks for null or passes it
    /// to UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PEventGeneratorConfigurationPilot> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor at position 25 in the message list of the file
      // descriptor that StellarEventsReflection exposes; reflection and JSON formatting rely on
      // this lookup.
      get { return global::ZalmeNo.Internal.Proto.Stellar.StellarEventsReflection.Descriptor.MessageTypes[25]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member, so code holding only an IMessage reaches the same static
      // descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PEventGeneratorConfigurationPilot() {
      // OnConstruction is a partial method that compiles away if no other part implements it;
      // otherwise it runs for every new instance, including copies, because the copy constructor
      // chains to this().
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PEventGeneratorConfigurationPilot(PEventGeneratorConfigurationPilot other) : this() {
      // Every field of this class is a value type, so plain assignment gives the copy independent
      // values; only the unknown-field set is cloned explicitly, so later merges into one instance
      // do not show up in the other.
      rtp_ = other.rtp_;
      dropProbability_ = other.dropProbability_;
      maxWinSum_ = other.maxWinSum_;
      maxWinKf_ = other.maxWinKf_;
      multiplicator_ = other.multiplicator_;
      dropForce_ = other.dropForce_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PEventGeneratorConfigurationPilot Clone() {
      // Clone goes through the copy constructor, so it has the same copying behaviour.
      return new PEventGeneratorConfigurationPilot(this);
    }

    /// <summary>Field number for the "rtp" field.</summary>
    public const int RtpFieldNumber = 1;
    /// <summary>
    /// Defaults to 0, which the write and merge methods treat as absent: a value of exactly 0 is
    /// not serialized and cannot overwrite another message's value during a merge.
    /// </summary>
    private double rtp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double Rtp {
      get { return rtp_; }
      set {
        rtp_ = value;
      }
    }

    /// <summary>Field number for the "drop_probability" field.</summary>
    public const int DropProbabilityFieldNumber = 3;
    /// <summary>
    /// Field number 2 is not declared in this class, so any incoming field 2 ends up in
    /// _unknownFields.
    /// </summary>
    private double dropProbability_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double DropProbability {
      get { return dropProbability_; }
      set {
        dropProbability_ = value;
      }
    }

    /// <summary>Field number for the "max_win_sum" field.</summary>
    public const int MaxWinSumFieldNumber = 4;
    /// <summary>
    /// Unsigned 64-bit value encoded as a varint, so small values take fewer bytes on the wire than
    /// large ones.
    /// </summary>
    private ulong maxWinSum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong MaxWinSum {
      get { return maxWinSum_; }
      set {
        maxWinSum_ = value;
      }
    }

    /// <summary>Field number for the "max_win_kf" field.</summary>
    public const int MaxWinKfFieldNumber = 5;
    private ulong maxWinKf_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong MaxWinKf {
      get { return maxWinKf_; }
      set {
        maxWinKf_ = value;
      }
    }

    /// <summary>Field number for the "multiplicator" field.</summary>
    public const int MultiplicatorFieldNumber = 6;
    /// <summary>
    /// The only 32-bit field here; it is written as a fixed 4-byte float, while the doubles take 8
    /// bytes.
    /// </summary>
    private float multiplicator_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public float Multiplicator {
      get { return multiplicator_; }
      set {
        multiplicator_ = value;
      }
    }

    /// <summary>Field number for the "drop_force" field.</summary>
    public const int DropForceFieldNumber = 7;
    private double dropForce_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double DropForce {
      get { return dropForce_; }
      set {
        dropForce_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The `as` cast yields null for a null argument or another type, and the typed overload then
      // returns false.
      return Equals(other as PEventGeneratorConfigurationPilot);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PEventGeneratorConfigurationPilot other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Doubles are compared by bit pattern rather than with ==, so two NaNs with identical bits
      // are equal while 0.0 and -0.0 are not. This keeps Equals consistent with the bitwise hashes
      // in GetHashCode.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Rtp, other.Rtp)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DropProbability, other.DropProbability)) return false;
      // Integer fields are compared by plain value.
      if (MaxWinSum != other.MaxWinSum) return false;
      if (MaxWinKf != other.MaxWinKf) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Multiplicator, other.Multiplicator)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DropForce, other.DropForce)) return false;
      // The unknown fields must match too, so two messages that differ only in unrecognized data
      // are unequal. The static Equals handles null on either side.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in a hash only for each nonzero field, so a default instance hashes
      // to 1. Because XOR ignores order, different messages can collide, and Equals then tells
      // them apart.
      int hash = 1;
      if (Rtp != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Rtp);
      if (DropProbability != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DropProbability);
      if (MaxWinSum != 0UL) hash ^= MaxWinSum.GetHashCode();
      if (MaxWinKf != 0UL) hash ^= MaxWinKf.GetHashCode();
      if (Multiplicator != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Multiplicator);
      if (DropForce != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DropForce);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON text for debugging through the library's diagnostic formatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes through the buffer-based writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each raw tag is the field number shifted left three bits, ORed with the wire type: 9 =
      // 1<<3|1 (fixed 64-bit), 25 = 3<<3|1, 32 = 4<<3|0 (varint), 40 = 5<<3|0, 53 = 6<<3|5 (fixed
      // 32-bit), 57 = 7<<3|1. Changing a field's number or type means changing its tag here, in
      // CalculateSize and in InternalMergeFrom together.
      if (Rtp != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(Rtp);
      }
      if (DropProbability != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(DropProbability);
      }
      if (MaxWinSum != 0UL) {
        output.WriteRawTag(32);
        output.WriteUInt64(MaxWinSum);
      }
      if (MaxWinKf != 0UL) {
        output.WriteRawTag(40);
        output.WriteUInt64(MaxWinKf);
      }
      if (Multiplicator != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(Multiplicator);
      }
      if (DropForce != 0D) {
        output.WriteRawTag(57);
        output.WriteDouble(DropForce);
      }
      // Unknown fields are written after the known ones, so a round trip keeps their content.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Each present field costs one tag byte, since every tag here is below 128 and fits in one
      // varint byte, plus its payload: 8 for doubles, 4 for the float, and a variable count for
      // the ulongs. Example: Rtp = 0.5 with MaxWinSum = 300 gives (1 + 8) + (1 + 2) = 12 bytes,
      // because 300 needs two varint bytes.
      int size = 0;
      if (Rtp != 0D) {
        size += 1 + 8;
      }
      if (DropProbability != 0D) {
        size += 1 + 8;
      }
      if (MaxWinSum != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(MaxWinSum);
      }
      if (MaxWinKf != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(MaxWinKf);
      }
      if (Multiplicator != 0F) {
        size += 1 + 4;
      }
      if (DropForce != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PEventGeneratorConfigurationPilot other) {
      // Merging from null is a no-op.
      if (other == null) {
        return;
      }
      // Only nonzero values overwrite, so a merge can never reset a field back to zero. If other
      // has Rtp 0 and this has 0.9, the result keeps 0.9.
      if (other.Rtp != 0D) {
        Rtp = other.Rtp;
      }
      if (other.DropProbability != 0D) {
        DropProbability = other.DropProbability;
      }
      if (other.MaxWinSum != 0UL) {
        MaxWinSum = other.MaxWinSum;
      }
      if (other.MaxWinKf != 0UL) {
        MaxWinKf = other.MaxWinKf;
      }
      if (other.Multiplicator != 0F) {
        Multiplicator = other.Multiplicator;
      }
      if (other.DropForce != 0D) {
        DropForce = other.DropForce;
      }
      // Combines the other message's unknown fields with this one's instead of replacing them.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Stream parsing passes through a ParseContext into InternalMergeFrom. Values already set
      // are kept unless the input carries that field.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the current input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed is stored rather than dropped. This includes a known field number
            // arriving with another wire type, for example field 1 as a varint (tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 9: {
            // If a field occurs more than once in the input, the last value read wins, since each
            // case simply assigns.
            Rtp = input.ReadDouble();
            break;
          }
          case 25: {
            DropProbability = input.ReadDouble();
            break;
          }
          case 32: {
            MaxWinSum = input.ReadUInt64();
            break;
          }
          case 40: {
            MaxWinKf = input.ReadUInt64();
            break;
          }
          case 53: {
            Multiplicator = input.ReadFloat();
            break;
          }
          case 57: {
            DropForce = input.ReadDouble();
            break;
          }
        }
      }
    }

  }

  public sealed partial class PEventPrizePoolConfiguration : pb::IMessage<PEventPrizePoolConfiguration>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser that creates empty prize-pool configurations for the parse methods to fill.
    /// </summary>
    private static readonly pb::MessageParser<PEventPrizePoolConfiguration> _parser = new pb::MessageParser<PEventPrizePoolConfiguration>(() => new PEventPrizePoolConfiguration());
    /// <summary>
    /// Same role as in the pilot class: unrecognized input fields, null until one arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PEventPrizePoolConfiguration> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Uses position 26 in the same file descriptor's message list.
      get { return global::ZalmeNo.Internal.Proto.Stellar.StellarEventsReflection.Descriptor.MessageTypes[26]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PEventPrizePoolConfiguration() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PEventPrizePoolConfiguration(PEventPrizePoolConfiguration other) : this() {
      currentRtp_ = other.currentRtp_;
      probability_ = other.probability_;
      dropAccountProbability_ = other.dropAccountProbability_;
      // Pilot is a reference type, so it is cloned rather than shared; otherwise changing the
      // copy's Pilot would also change the original's. A null Pilot stays null.
      pilot_ = other.pilot_ != null ? other.pilot_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PEventPrizePoolConfiguration Clone() {
      return new PEventPrizePoolConfiguration(this);
    }

    /// <summary>Field number for the "current_rtp" field.</summary>
    public const int CurrentRtpFieldNumber = 1;
    /// <summary>
    /// Like the scalar fields in the pilot class, zero here means unset for writing and merging.
    /// </summary>
    private double currentRtp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double CurrentRtp {
      get { return currentRtp_; }
      set {
        currentRtp_ = value;
      }
    }

    /// <summary>Field number for the "probability" field.</summary>
    public const int ProbabilityFieldNumber = 2;
    private double probability_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double Probability {
      get { return probability_; }
      set {
        probability_ = value;
      }
    }

    /// <summary>Field number for the "drop_account_probability" field.</summary>
    public const int DropAccountProbabilityFieldNumber = 3;
    private double dropAccountProbability_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public double DropAccountProbability {
      get { return dropAccountProbability_; }
      set {
        dropAccountProbability_ = value;
      }
    }

    /// <summary>Field number for the "pilot" field.</summary>
    public const int PilotFieldNumber = 10;
    /// <summary>
    /// Null means the nested message is absent. Unlike the scalars, it is written whenever it is
    /// non-null, even if all its own fields are zero, so an empty Pilot reads back as an empty
    /// Pilot and not as null.
    /// </summary>
    private global::ZalmeNo.Internal.Proto.Stellar.PEventGeneratorConfigurationPilot pilot_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::ZalmeNo.Internal.Proto.Stellar.PEventGeneratorConfigurationPilot Pilot {
      get { return pilot_; }
      set {
        pilot_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PEventPrizePoolConfiguration);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PEventPrizePoolConfiguration other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CurrentRtp, other.CurrentRtp)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Probability, other.Probability)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DropAccountProbability, other.DropAccountProbability)) return false;
      // object.Equals returns true when both are null, false when only one is, and otherwise calls
      // the Pilot's Equals, which compares the nested fields.
      if (!object.Equals(Pilot, other.Pilot)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (CurrentRtp != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CurrentRtp);
      if (Probability != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Probability);
      if (DropAccountProbability != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DropAccountProbability);
      // The nested message contributes its own hash only when present.
      if (pilot_ != null) hash ^= Pilot.GetHashCode();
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
      // Tags follow the same rule: 9 = 1<<3|1, 17 = 2<<3|1 and 25 = 3<<3|1 for the doubles, and 82
      // = 10<<3|2 (length-delimited) for the nested Pilot.
      if (CurrentRtp != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(CurrentRtp);
      }
      if (Probability != 0D) {
        output.WriteRawTag(17);
        output.WriteDouble(Probability);
      }
      if (DropAccountProbability != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(DropAccountProbability);
      }
      if (pilot_ != null) {
        output.WriteRawTag(82);
        // WriteMessage writes the nested message's length first and then its bytes, so a reader
        // knows where the Pilot ends.
        output.WriteMessage(Pilot);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (CurrentRtp != 0D) {
        size += 1 + 8;
      }
      if (Probability != 0D) {
        size += 1 + 8;
      }
      if (DropAccountProbability != 0D) {
        size += 1 + 8;
      }
      if (pilot_ != null) {
        // ComputeMessageSize counts the length prefix plus the nested size. Example: a Pilot with
        // only Rtp set is 9 bytes, so this adds 1 + (1 + 9) = 11.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pilot);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PEventPrizePoolConfiguration other) {
      if (other == null) {
        return;
      }
      if (other.CurrentRtp != 0D) {
        CurrentRtp = other.CurrentRtp;
      }
      if (other.Probability != 0D) {
        Probability = other.Probability;
      }
      if (other.DropAccountProbability != 0D) {
        DropAccountProbability = other.DropAccountProbability;
      }
      // The Pilot is merged field by field instead of being replaced. An empty Pilot is created
      // first if none exists, so the other message's Pilot object is never shared, and only its
      // nonzero values overwrite.
      if (other.pilot_ != null) {
        if (pilot_ == null) {
          Pilot = new global::ZalmeNo.Internal.Proto.Stellar.PEventGeneratorConfigurationPilot();
        }
        Pilot.MergeFrom(other.Pilot);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // As in the pilot class, any unlisted tag, or a listed field number with an unexpected
            // wire type, is kept in the unknown fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 9: {
            CurrentRtp = input.ReadDouble();
            break;
          }
          case 17: {
            // Repeated scalar occurrences keep the last value read.
            Probability = input.ReadDouble();
            break;
          }
          case 25: {
            DropAccountProbability = input.ReadDouble();
            break;
          }
          case 82: {
            // If field 10 appears more than once, every occurrence merges into the same Pilot
            // instead of replacing it. Values set by an earlier occurrence survive unless a later
            // one sets them again.
            if (pilot_ == null) {
              Pilot = new global::ZalmeNo.Internal.Proto.Stellar.PEventGeneratorConfigurationPilot();
            }
            // ReadMessage reads the length prefix and limits nested parsing to that many bytes,
            // then resumes this loop after them.
            input.ReadMessage(Pilot);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
