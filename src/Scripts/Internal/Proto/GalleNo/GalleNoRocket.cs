/*
 * Two protobuf message classes live here: PRocketGeneratorState, with round, multi, phase, phase
 * start and end, tick, tick interval, error, name, multiAccel and a list of int64 history values;
 * and PRocketGeneratorStakes, with module, channel name, round and a list of int64 stakes. In each
 * class, InternalWriteTo writes set fields in field-number order and skips fields at their default
 * value. CalculateSize predicts the exact byte count of that output by the same rules.
 * InternalMergeFrom reads tags until the input ends and assigns each value to the matching field.
 * Fields it does not recognise are kept in _unknownFields, which clone, merge, equality, sizing
 * and writing all carry along.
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
  /// Holds one state snapshot. Every scalar setter stores its value as given, and reads of unset
  /// fields return the default: zero, an empty string, or PRocketGeneratorPhase.Unknown.
  /// </summary>
  public sealed class PRocketGeneratorState : pb::IMessage<PRocketGeneratorState>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory builds an empty instance for each ParseFrom call; the parse then
    /// fills that instance through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<PRocketGeneratorState> _parser = new pb::MessageParser<PRocketGeneratorState>(() => new PRocketGeneratorState());
    /// <summary>
    /// Stays null until a parse or merge meets an unrecognised tag, so Equals, GetHashCode,
    /// CalculateSize and InternalWriteTo each check it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PRocketGeneratorState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Relies on this message being entry 0 in GalleNoRocketReflection's descriptor list;
      // PRocketGeneratorStakes uses entry 1, so the two indexes must follow the order of that
      // list.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoRocketReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PRocketGeneratorState() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PRocketGeneratorState(PRocketGeneratorState other) : this() {
      round_ = other.round_;
      multi_ = other.multi_;
      phase_ = other.phase_;
      startPhaseAt_ = other.startPhaseAt_;
      endPhaseAt_ = other.endPhaseAt_;
      tick_ = other.tick_;
      tickInterval_ = other.tickInterval_;
      error_ = other.error_;
      history_ = other.history_.Clone();
      name_ = other.name_;
      multiAccel_ = other.multiAccel_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PRocketGeneratorState Clone() {
      return new PRocketGeneratorState(this);
    }

    /// <summary>Field number for the "round" field.</summary>
    public const int RoundFieldNumber = 1;
    private ulong round_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong Round {
      get { return round_; }
      set {
        round_ = value;
      }
    }

    /// <summary>Field number for the "multi" field.</summary>
    public const int MultiFieldNumber = 2;
    private long multi_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Multi {
      get { return multi_; }
      set {
        multi_ = value;
      }
    }

    /// <summary>Field number for the "phase" field.</summary>
    public const int PhaseFieldNumber = 3;
    /// <summary>
    /// Starts at Unknown, the value that serialization treats as unset, so a fresh instance writes
    /// no phase field.
    /// </summary>
    private global::SolreTec.Internal.Proto.GalleNo.PRocketGeneratorPhase phase_ = global::SolreTec.Internal.Proto.GalleNo.PRocketGeneratorPhase.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PRocketGeneratorPhase Phase {
      get { return phase_; }
      set {
        phase_ = value;
      }
    }

    /// <summary>Field number for the "startPhaseAt" field.</summary>
    public const int StartPhaseAtFieldNumber = 4;
    private long startPhaseAt_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long StartPhaseAt {
      get { return startPhaseAt_; }
      set {
        startPhaseAt_ = value;
      }
    }

    /// <summary>Field number for the "endPhaseAt" field.</summary>
    public const int EndPhaseAtFieldNumber = 5;
    private long endPhaseAt_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long EndPhaseAt {
      get { return endPhaseAt_; }
      set {
        endPhaseAt_ = value;
      }
    }

    /// <summary>Field number for the "tick" field.</summary>
    public const int TickFieldNumber = 7;
    private long tick_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Tick {
      get { return tick_; }
      set {
        tick_ = value;
      }
    }

    /// <summary>Field number for the "tickInterval" field.</summary>
    public const int TickIntervalFieldNumber = 8;
    private uint tickInterval_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint TickInterval {
      get { return tickInterval_; }
      set {
        tickInterval_ = value;
      }
    }

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 10;
    private string error_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Error {
      get { return error_; }
      set {
        // CheckNotNull throws on null, so Error is never null; that lets Equals, GetHashCode and
        // the write path call Error.Length without a null check.
        error_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "history" field.</summary>
    public const int HistoryFieldNumber = 11;
    /// <summary>
    /// Tag 90 is field 11 with the length-delimited wire type, so history is written packed, as one
    /// tag, one byte length and then the varints back to back.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_history_codec
        = pb::FieldCodec.ForInt64(90);
    private readonly pbc::RepeatedField<long> history_ = new pbc::RepeatedField<long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<long> History {
      // No setter: callers change the contents through Add or Clear on the returned list, which is
      // the same instance for the whole life of the object.
      get { return history_; }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 12;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "multiAccel" field.</summary>
    public const int MultiAccelFieldNumber = 13;
    private long multiAccel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long MultiAccel {
      get { return multiAccel_; }
      set {
        multiAccel_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A null or an object of another type becomes null through the as cast, and the typed
      // overload returns false for it.
      return Equals(other as PRocketGeneratorState);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PRocketGeneratorState other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Round != other.Round) return false;
      if (Multi != other.Multi) return false;
      if (Phase != other.Phase) return false;
      if (StartPhaseAt != other.StartPhaseAt) return false;
      if (EndPhaseAt != other.EndPhaseAt) return false;
      if (Tick != other.Tick) return false;
      if (TickInterval != other.TickInterval) return false;
      if (Error != other.Error) return false;
      // RepeatedField equality compares count and then each element in order, so [1,2] and [2,1]
      // are not equal.
      if(!history_.Equals(other.history_)) return false;
      if (Name != other.Name) return false;
      if (MultiAccel != other.MultiAccel) return false;
      // Two messages that match on every known field but carry different unrecognised data are
      // still unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Each field at its default value adds nothing to the XOR. A default instance therefore
      // hashes to 1 combined with the empty history's hash, matching the way Equals treats
      // defaults.
      int hash = 1;
      if (Round != 0UL) hash ^= Round.GetHashCode();
      if (Multi != 0L) hash ^= Multi.GetHashCode();
      if (Phase != global::SolreTec.Internal.Proto.GalleNo.PRocketGeneratorPhase.Unknown) hash ^= Phase.GetHashCode();
      if (StartPhaseAt != 0L) hash ^= StartPhaseAt.GetHashCode();
      if (EndPhaseAt != 0L) hash ^= EndPhaseAt.GetHashCode();
      if (Tick != 0L) hash ^= Tick.GetHashCode();
      if (TickInterval != 0) hash ^= TickInterval.GetHashCode();
      if (Error.Length != 0) hash ^= Error.GetHashCode();
      hash ^= history_.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (MultiAccel != 0L) hash ^= MultiAccel.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces a JSON-style diagnostic text of the message for logs and debugging; it plays no
      // part in binary serialization.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends control into the IBufferMessage InternalWriteTo below, which emits
      // the actual fields.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is field number shifted left three bits, ORed with the wire type. For example, 8
      // is field 1 as a varint, 82 is field 10 length-delimited and 104 is field 13 as a varint.
      if (Round != 0UL) {
        output.WriteRawTag(8);
        output.WriteUInt64(Round);
      }
      // Int64 values are written as plain varints, not zigzag: Multi = 5 costs two bytes (tag 16,
      // value 5), but Multi = -1 costs eleven, one tag byte plus ten varint bytes.
      if (Multi != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Multi);
      }
      if (Phase != global::SolreTec.Internal.Proto.GalleNo.PRocketGeneratorPhase.Unknown) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Phase);
      }
      if (StartPhaseAt != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(StartPhaseAt);
      }
      if (EndPhaseAt != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(EndPhaseAt);
      }
      if (Tick != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(Tick);
      }
      if (TickInterval != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(TickInterval);
      }
      if (Error.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(Error);
      }
      // An empty history writes nothing. Otherwise one packed block is written here, between error
      // and name, so output stays in field-number order.
      history_.WriteTo(ref output, _repeated_history_codec);
      if (Name.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(Name);
      }
      if (MultiAccel != 0L) {
        output.WriteRawTag(104);
        output.WriteInt64(MultiAccel);
      }
      // Unrecognised fields from an earlier parse go out last and unchanged, so a message can pass
      // through this code without losing them.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // The leading 1 in each term is the tag byte: every tag here is below 128, so it fits in a
      // single varint byte. For example, Round = 300 adds 1 + 2 = 3 bytes.
      int size = 0;
      if (Round != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Round);
      }
      if (Multi != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Multi);
      }
      if (Phase != global::SolreTec.Internal.Proto.GalleNo.PRocketGeneratorPhase.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Phase);
      }
      if (StartPhaseAt != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartPhaseAt);
      }
      if (EndPhaseAt != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(EndPhaseAt);
      }
      if (Tick != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Tick);
      }
      if (TickInterval != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TickInterval);
      }
      if (Error.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Error);
      }
      // For a packed list this covers tag, length prefix and element varints. For example, history
      // [1, 2] is 1 + 1 + 2 = 4 bytes, and an empty list is 0.
      size += history_.CalculateSize(_repeated_history_codec);
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (MultiAccel != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MultiAccel);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PRocketGeneratorState other) {
      // A null source is ignored, not rejected, so merging null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so a merge can never reset a field to zero or an
      // empty string. Merging Round = 0 into Round = 7 keeps 7.
      if (other.Round != 0UL) {
        Round = other.Round;
      }
      if (other.Multi != 0L) {
        Multi = other.Multi;
      }
      if (other.Phase != global::SolreTec.Internal.Proto.GalleNo.PRocketGeneratorPhase.Unknown) {
        Phase = other.Phase;
      }
      if (other.StartPhaseAt != 0L) {
        StartPhaseAt = other.StartPhaseAt;
      }
      if (other.EndPhaseAt != 0L) {
        EndPhaseAt = other.EndPhaseAt;
      }
      if (other.Tick != 0L) {
        Tick = other.Tick;
      }
      if (other.TickInterval != 0) {
        TickInterval = other.TickInterval;
      }
      if (other.Error.Length != 0) {
        Error = other.Error;
      }
      // History is appended, not replaced. With [1, 2] here and [3] in the source, the result is
      // [1, 2, 3]; merging the same source twice gives [1, 2, 3, 3].
      history_.Add(other.history_);
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.MultiAccel != 0L) {
        MultiAccel = other.MultiAccel;
      }
      // Unknown fields from both sides are combined, and the result may stay null when neither
      // side has any.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage sends control into InternalMergeFrom below. Because parsing merges into
      // existing state, a repeated scalar on the wire leaves its last value and history entries
      // accumulate.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; any tag not matched below
      // reaches the default branch.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Stores the unrecognised field's raw tag and value so that a later write reproduces
            // it.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Round = input.ReadUInt64();
            break;
          }
          case 16: {
            Multi = input.ReadInt64();
            break;
          }
          case 24: {
            // The plain cast keeps enum numbers not declared in PRocketGeneratorPhase as their raw
            // integer instead of rejecting them.
            Phase = (global::SolreTec.Internal.Proto.GalleNo.PRocketGeneratorPhase) input.ReadEnum();
            break;
          }
          case 32: {
            StartPhaseAt = input.ReadInt64();
            break;
          }
          case 40: {
            EndPhaseAt = input.ReadInt64();
            break;
          }
          case 56: {
            Tick = input.ReadInt64();
            break;
          }
          case 64: {
            TickInterval = input.ReadUInt32();
            break;
          }
          case 82: {
            Error = input.ReadString();
            break;
          }
          // Accepts history both packed (90, length-delimited) and unpacked (88, one varint per
          // tag). AddEntriesFrom reads either form and appends to the list.
          case 90:
          case 88: {
            history_.AddEntriesFrom(ref input, _repeated_history_codec);
            break;
          }
          case 98: {
            Name = input.ReadString();
            break;
          }
          case 104: {
            MultiAccel = input.ReadInt64();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Holds one round's stake values for a module and channel. It follows the same write, size,
  /// merge and parse rules as PRocketGeneratorState: scalars are skipped at their default, and the
  /// stakes list is written packed.
  /// </summary>
  public sealed class PRocketGeneratorStakes : pb::IMessage<PRocketGeneratorStakes>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PRocketGeneratorStakes> _parser = new pb::MessageParser<PRocketGeneratorStakes>(() => new PRocketGeneratorStakes());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PRocketGeneratorStakes> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Entry 1 of the same descriptor list whose entry 0 is PRocketGeneratorState.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoRocketReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PRocketGeneratorStakes() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PRocketGeneratorStakes(PRocketGeneratorStakes other) : this() {
      module_ = other.module_;
      channelName_ = other.channelName_;
      round_ = other.round_;
      // The stakes list is cloned so the copy owns its own list, while the strings are shared as
      // immutable references.
      stakes_ = other.stakes_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PRocketGeneratorStakes Clone() {
      return new PRocketGeneratorStakes(this);
    }

    /// <summary>Field number for the "module" field.</summary>
    public const int ModuleFieldNumber = 1;
    private string module_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Module {
      get { return module_; }
      set {
        module_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "channelName" field.</summary>
    public const int ChannelNameFieldNumber = 2;
    private string channelName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ChannelName {
      get { return channelName_; }
      set {
        channelName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "round" field.</summary>
    public const int RoundFieldNumber = 3;
    private ulong round_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong Round {
      get { return round_; }
      set {
        round_ = value;
      }
    }

    /// <summary>Field number for the "stakes" field.</summary>
    public const int StakesFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 length-delimited, so stakes are written packed. For example, [10, 20]
    /// becomes tag 34, length 2, then bytes 10 and 20.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_stakes_codec
        = pb::FieldCodec.ForInt64(34);
    private readonly pbc::RepeatedField<long> stakes_ = new pbc::RepeatedField<long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<long> Stakes {
      get { return stakes_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PRocketGeneratorStakes);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PRocketGeneratorStakes other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Module != other.Module) return false;
      if (ChannelName != other.ChannelName) return false;
      if (Round != other.Round) return false;
      // Element-by-element comparison in order: equal values in a different order make the
      // messages unequal.
      if(!stakes_.Equals(other.stakes_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Module.Length != 0) hash ^= Module.GetHashCode();
      if (ChannelName.Length != 0) hash ^= ChannelName.GetHashCode();
      if (Round != 0UL) hash ^= Round.GetHashCode();
      // The list hash is always mixed in, even when empty, so every instance gets the same
      // contribution from an empty list.
      hash ^= stakes_.GetHashCode();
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
      // Tag 10 is field 1 length-delimited, 18 is field 2 length-delimited and 24 is field 3 as a
      // varint. An empty Module or ChannelName writes nothing.
      if (Module.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Module);
      }
      if (ChannelName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ChannelName);
      }
      if (Round != 0UL) {
        output.WriteRawTag(24);
        output.WriteUInt64(Round);
      }
      // Writes the stakes block after round, keeping field order; an empty list adds no bytes.
      stakes_.WriteTo(ref output, _repeated_stakes_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Module.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Module);
      }
      if (ChannelName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ChannelName);
      }
      if (Round != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Round);
      }
      // Must match what stakes_.WriteTo emits: for [10, 20] this adds 1 tag byte, 1 length byte
      // and 2 value bytes, which is 4.
      size += stakes_.CalculateSize(_repeated_stakes_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PRocketGeneratorStakes other) {
      if (other == null) {
        return;
      }
      if (other.Module.Length != 0) {
        Module = other.Module;
      }
      if (other.ChannelName.Length != 0) {
        ChannelName = other.ChannelName;
      }
      if (other.Round != 0UL) {
        Round = other.Round;
      }
      // Appends the source's stakes after the existing ones, so merges add entries rather than
      // replacing the list.
      stakes_.Add(other.stakes_);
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
      // Reads tags until ReadTag returns 0 at the end of the input, placing each known field and
      // keeping anything else in _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Module = input.ReadString();
            break;
          }
          case 18: {
            ChannelName = input.ReadString();
            break;
          }
          case 24: {
            Round = input.ReadUInt64();
            break;
          }
          // Tag 34 is packed stakes and 32 is a single unpacked varint stake; both append to
          // stakes_ in the order read.
          case 34:
          case 32: {
            stakes_.AddEntriesFrom(ref input, _repeated_stakes_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
