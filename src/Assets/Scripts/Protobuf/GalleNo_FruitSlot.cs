/*
 * Holds the file descriptor for a fruit slot schema and a message for the slot generator's state.
 * The reflection class decodes an embedded descriptor once and ties one enum and three message
 * types to it, with the CLR property names for each. PFruitSlotGeneratorState then serializes its
 * ten fields by the usual tag-per-field scheme. Its two lists, bets and sectors, are appended to
 * on merge and parse, while scalar fields are overwritten. Fields that hold their default value
 * are left out of the output, the hash and merges alike.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

/// <summary>
/// Builds the shared FileDescriptor that the message types in this schema read through their
/// Descriptor properties.
/// </summary>
public static class GalleNoFruitSlotReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Set once by the static constructor and read-only after that.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The runtime runs this exactly once, before the first access to Descriptor, so the descriptor
  /// is ready whenever a message type asks for it.
  /// </summary>
  static GalleNoFruitSlotReflection() {
    // The base64 text decodes to a serialized descriptor of the schema. Its message order fixes
    // the MessageTypes indices used by each message's Descriptor property.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChtTdGVsbGFyV2ViX2ZydWl0X3Nsb3QucHJvdG8SGmNvbS5TdGVsbGFyQXBw",
          "cy5TdGVsbGFyV2ViIq8CChhQRnJ1aXRTbG90R2VuZXJhdG9yU3RhdGUSNwoE",
          "YmV0cxgBIAMoCzIpLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyV2ViLlBGcnVp",
          "dFNsb3RCZXQSDQoFbXVsdGkYAiABKAMSQwoFcGhhc2UYAyABKA4yNC5jb20u",
          "U3RlbGxhckFwcHMuU3RlbGxhcldlYi5QRnJ1aXRTbG90R2VuZXJhdG9yUGhh",
          "c2USFgoOc3RhcnRfcGhhc2VfYXQYBCABKAMSFAoMZW5kX3BoYXNlX2F0GAUg",
          "ASgDEhMKC3NlcnZlcl90aW1lGAYgASgDEgwKBHRpY2sYByABKAMSFQoNdGlj",
          "a19pbnRlcnZhbBgIIAEoDRIPCgdzZWN0b3JzGAkgAygNEg0KBWVycm9yGAog",
          "ASgJIqUBCg1QRnJ1aXRTbG90QmV0EgoKAmlkGAEgASgEEhAKCHBsYWNlX2lk",
          "GAIgASgNEhAKCHN0YXRlX2lkGAMgASgEEhEKCXRvdGFsX2JldBgEIAEoBBIR",
          "Cgl0b3RhbF93aW4YBSABKAQSPgoGcGxhY2VzGAYgAygLMi4uY29tLlN0ZWxs",
          "YXJBcHBzLlN0ZWxsYXJXZWIuUEZydWl0U2xvdEJldFBsYWNlIlMKElBGcnVp",
          "dFNsb3RCZXRQbGFjZRIOCgZzeW1ib2wYASABKAUSEQoJYmV0X2NvdW50GAIg",
          "ASgNEg0KBW11bHRpGAMgASgFEgsKA3dpbhgEIAEoDSqqAQoYUEZydWl0U2xv",
          "dEdlbmVyYXRvclBoYXNlEh8KG1BfRnJ1aXRTbG90X1BIQVNFX1VOREVGSU5F",
          "RBAAEhkKFVBfRnJ1aXRTbG90X1BIQVNFX0JFVBABEhoKFlBfRnJ1aXRTbG90",
          "X1BIQVNFX1BMQVkQAhIZChVQX0ZydWl0U2xvdF9QSEFTRV9XSU4QAxIbChdQ",
          "X0ZydWl0U2xvdF9QSEFTRV9FUlJPUhAEQkYKGmNvbS5TdGVsbGFyQXBwcy5T",
          "dGVsbGFyV2ViUAGqAiVTdGVsbGFyQXBwcy5JbnRlcm5hbC5Qcm90by5TdGVs",
          "bGFyV2ViYgZwcm90bzM="));
    // The empty array means the descriptor imports no other files. The CLR types and their
    // property-name arrays are matched to descriptor entries by position: first the enum, then
    // three messages in order. So the name lists must follow the field order of each message.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorPhase), }, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorState), global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorState.Parser, new[]{ "Bets", "Multi", "Phase", "StartPhaseAt", "EndPhaseAt", "ServerTime", "Tick", "TickInterval", "Sectors", "Error" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PFruitSlotBet), global::SolreTec.Internal.Proto.GalleNo.PFruitSlotBet.Parser, new[]{ "Id", "PlaceId", "StateId", "TotalBet", "TotalWin", "Places" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SolreTec.Internal.Proto.GalleNo.PFruitSlotBetPlace), global::SolreTec.Internal.Proto.GalleNo.PFruitSlotBetPlace.Parser, new[]{ "Symbol", "BetCount", "Multi", "Win" }, null, null, null, null)
        }));
  }
  #endregion

}

#region Messages
public sealed partial class PFruitSlotGeneratorState : pb::IMessage<PFruitSlotGeneratorState>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for the type; each parse starts from a new empty instance made by the
  /// lambda.
  /// </summary>
  private static readonly pb::MessageParser<PFruitSlotGeneratorState> _parser = new pb::MessageParser<PFruitSlotGeneratorState>(() => new PFruitSlotGeneratorState());
  /// <summary>
  /// Keeps fields with unrecognized tags so re-serializing does not drop them. It is null until one
  /// is read.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<PFruitSlotGeneratorState> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The state message is entry 0 in the file descriptor's message list.
    get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoFruitSlotReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PFruitSlotGeneratorState() {
    // Partial hook: this call does nothing unless another part of this partial class gives
    // OnConstruction a body.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PFruitSlotGeneratorState(PFruitSlotGeneratorState other) : this() {
    // Both lists are cloned into new RepeatedField instances, so adding to or removing from the
    // copy's lists does not touch the source's lists.
    bets_ = other.bets_.Clone();
    multi_ = other.multi_;
    phase_ = other.phase_;
    startPhaseAt_ = other.startPhaseAt_;
    endPhaseAt_ = other.endPhaseAt_;
    serverTime_ = other.serverTime_;
    tick_ = other.tick_;
    tickInterval_ = other.tickInterval_;
    sectors_ = other.sectors_.Clone();
    // Strings are immutable, so sharing the same error string between copies is harmless.
    error_ = other.error_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PFruitSlotGeneratorState Clone() {
    return new PFruitSlotGeneratorState(this);
  }

  /// <summary>Field number for the "bets" field.</summary>
  public const int BetsFieldNumber = 1;
  /// <summary>
  /// Codec for the bets list. 10 is the tag for field 1 with length-delimited wire type, (1
  /// &lt;&lt; 3) | 2, and each bet is read with the bet message's parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PFruitSlotBet> _repeated_bets_codec
      = pb::FieldCodec.ForMessage(10, global::SolreTec.Internal.Proto.GalleNo.PFruitSlotBet.Parser);
  /// <summary>
  /// Read-only reference with no setter: callers change the list's contents but cannot replace the
  /// list, so it is never null.
  /// </summary>
  private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PFruitSlotBet> bets_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PFruitSlotBet>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PFruitSlotBet> Bets {
    get { return bets_; }
  }

  /// <summary>Field number for the "multi" field.</summary>
  public const int MultiFieldNumber = 2;
  private long multi_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
  /// Starts at the undefined phase, which this type treats as the default. It is neither written
  /// nor merged.
  /// </summary>
  private global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorPhase phase_ = global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorPhase.PFruitSlotPhaseUndefined;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorPhase Phase {
    get { return phase_; }
    set {
      phase_ = value;
    }
  }

  /// <summary>Field number for the "start_phase_at" field.</summary>
  public const int StartPhaseAtFieldNumber = 4;
  private long startPhaseAt_;
  /// <summary>
  ///  время начала текущей фазы в секундах
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long StartPhaseAt {
    get { return startPhaseAt_; }
    set {
      startPhaseAt_ = value;
    }
  }

  /// <summary>Field number for the "end_phase_at" field.</summary>
  public const int EndPhaseAtFieldNumber = 5;
  private long endPhaseAt_;
  /// <summary>
  /// время окончания текущей фазы в секундах
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long EndPhaseAt {
    get { return endPhaseAt_; }
    set {
      endPhaseAt_ = value;
    }
  }

  /// <summary>Field number for the "server_time" field.</summary>
  public const int ServerTimeFieldNumber = 6;
  private long serverTime_;
  /// <summary>
  /// текущее время на сервере
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long ServerTime {
    get { return serverTime_; }
    set {
      serverTime_ = value;
    }
  }

  /// <summary>Field number for the "tick" field.</summary>
  public const int TickFieldNumber = 7;
  private long tick_;
  /// <summary>
  /// текущее время тика в мс
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Tick {
    get { return tick_; }
    set {
      tick_ = value;
    }
  }

  /// <summary>Field number for the "tick_interval" field.</summary>
  public const int TickIntervalFieldNumber = 8;
  /// <summary>
  /// Unsigned 32-bit, so it is encoded with WriteUInt32 rather than as a long like the other time
  /// fields.
  /// </summary>
  private uint tickInterval_;
  /// <summary>
  /// интервал тика в мс
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint TickInterval {
    get { return tickInterval_; }
    set {
      tickInterval_ = value;
    }
  }

  /// <summary>Field number for the "sectors" field.</summary>
  public const int SectorsFieldNumber = 9;
  /// <summary>
  /// Tag 74 is field 9 with length-delimited wire type, (9 &lt;&lt; 3) | 2, so sectors are written
  /// packed: one tag, a length, then the varints.
  /// </summary>
  private static readonly pb::FieldCodec<uint> _repeated_sectors_codec
      = pb::FieldCodec.ForUInt32(74);
  private readonly pbc::RepeatedField<uint> sectors_ = new pbc::RepeatedField<uint>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<uint> Sectors {
    get { return sectors_; }
  }

  /// <summary>Field number for the "error" field.</summary>
  public const int ErrorFieldNumber = 10;
  /// <summary>
  /// Starts as an empty string, never null, and an empty error is the value that is not serialized.
  /// </summary>
  private string error_ = "";
  /// <summary>
  /// ошибка генератора состояний
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Error {
    get { return error_; }
    set {
      // Assigning null throws ArgumentNullException, which keeps the rest of the class free to
      // read Error.Length without a check.
      error_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as PFruitSlotGeneratorState);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(PFruitSlotGeneratorState other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The lists are compared element by element in order, so the same bets in a different order
    // make the messages unequal.
    if(!bets_.Equals(other.bets_)) return false;
    if (Multi != other.Multi) return false;
    if (Phase != other.Phase) return false;
    if (StartPhaseAt != other.StartPhaseAt) return false;
    if (EndPhaseAt != other.EndPhaseAt) return false;
    if (ServerTime != other.ServerTime) return false;
    if (Tick != other.Tick) return false;
    if (TickInterval != other.TickInterval) return false;
    if(!sectors_.Equals(other.sectors_)) return false;
    // The string != operator compares by value with an ordinal comparison.
    if (Error != other.Error) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Lists are hashed with no emptiness check, because an empty list has a stable hash of its
    // own.
    hash ^= bets_.GetHashCode();
    if (Multi != 0L) hash ^= Multi.GetHashCode();
    if (Phase != global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorPhase.PFruitSlotPhaseUndefined) hash ^= Phase.GetHashCode();
    if (StartPhaseAt != 0L) hash ^= StartPhaseAt.GetHashCode();
    if (EndPhaseAt != 0L) hash ^= EndPhaseAt.GetHashCode();
    if (ServerTime != 0L) hash ^= ServerTime.GetHashCode();
    if (Tick != 0L) hash ^= Tick.GetHashCode();
    if (TickInterval != 0) hash ^= TickInterval.GetHashCode();
    hash ^= sectors_.GetHashCode();
    // An empty error is skipped, just as it is skipped on the wire.
    if (Error.Length != 0) hash ^= Error.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each bet is written as its own tag 10 record followed by its length-prefixed bytes. An empty
    // list writes nothing.
    bets_.WriteTo(ref output, _repeated_bets_codec);
    if (Multi != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(Multi);
    }
    if (Phase != global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorPhase.PFruitSlotPhaseUndefined) {
      output.WriteRawTag(24);
      // The enum is written as the varint of its integer value.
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
    if (ServerTime != 0L) {
      output.WriteRawTag(48);
      output.WriteInt64(ServerTime);
    }
    if (Tick != 0L) {
      output.WriteRawTag(56);
      output.WriteInt64(Tick);
    }
    if (TickInterval != 0) {
      output.WriteRawTag(64);
      output.WriteUInt32(TickInterval);
    }
    // Sectors follow tick interval so fields go out in field-number order. An empty list writes no
    // tag at all.
    sectors_.WriteTo(ref output, _repeated_sectors_codec);
    if (Error.Length != 0) {
      // Tag 82 is field 10 with length-delimited wire type, followed by a length and UTF-8 bytes.
      output.WriteRawTag(82);
      output.WriteString(Error);
    }
    // Unknown fields always come last.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    // The size of the bets list includes a tag and a length prefix for each element.
    size += bets_.CalculateSize(_repeated_bets_codec);
    if (Multi != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Multi);
    }
    if (Phase != global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorPhase.PFruitSlotPhaseUndefined) {
      // 1 byte for tag 24 plus the varint size of the enum's integer value.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Phase);
    }
    if (StartPhaseAt != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartPhaseAt);
    }
    if (EndPhaseAt != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(EndPhaseAt);
    }
    if (ServerTime != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(ServerTime);
    }
    if (Tick != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Tick);
    }
    if (TickInterval != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TickInterval);
    }
    // For packed sectors this is the tag, the length varint and the data. For example, {1, 2, 300}
    // gives 1 + 1 + (1 + 1 + 2) = 6 bytes.
    size += sectors_.CalculateSize(_repeated_sectors_codec);
    if (Error.Length != 0) {
      // For Error "ok" this adds 1 + (1 + 2) = 4 bytes: the tag, the length byte and two UTF-8
      // bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Error);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(PFruitSlotGeneratorState other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // The other message's bets are appended, not substituted, so merging the same state twice
    // leaves each bet in the list twice.
    bets_.Add(other.bets_);
    if (other.Multi != 0L) {
      Multi = other.Multi;
    }
    // An undefined phase in the source does not overwrite the current phase, so a merge cannot
    // reset it to undefined.
    if (other.Phase != global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorPhase.PFruitSlotPhaseUndefined) {
      Phase = other.Phase;
    }
    if (other.StartPhaseAt != 0L) {
      StartPhaseAt = other.StartPhaseAt;
    }
    if (other.EndPhaseAt != 0L) {
      EndPhaseAt = other.EndPhaseAt;
    }
    if (other.ServerTime != 0L) {
      ServerTime = other.ServerTime;
    }
    if (other.Tick != 0L) {
      Tick = other.Tick;
    }
    if (other.TickInterval != 0) {
      TickInterval = other.TickInterval;
    }
    // Sectors are appended the same way as bets.
    sectors_.Add(other.sectors_);
    // An empty source error leaves the current error as it is, so a merge cannot clear it.
    if (other.Error.Length != 0) {
      Error = other.Error;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads the stream through InternalMergeFrom, adding to the current contents.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not listed below are stored as unknown fields rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag 10 record adds one bet, so bets spread through the input in several places
            // all end up in the list.
            bets_.AddEntriesFrom(ref input, _repeated_bets_codec);
            break;
          }
          case 16: {
            Multi = input.ReadInt64();
            break;
          }
          case 24: {
            // Any integer read is cast and stored, even one with no named member in the enum,
            // because C# allows any int value in an enum variable.
            Phase = (global::SolreTec.Internal.Proto.GalleNo.PFruitSlotGeneratorPhase) input.ReadEnum();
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
          case 48: {
            ServerTime = input.ReadInt64();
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
          // Field 9 is accepted both packed (74, length-delimited) and unpacked (72, a single
          // varint), so a writer may use either encoding.
          case 74:
          case 72: {
            sectors_.AddEntriesFrom(ref input, _repeated_sectors_codec);
            break;
          }
          case 82: {
            // A later error field in the same input replaces an earlier one.
            Error = input.ReadString();
            break;
          }
        }
    }
  }
}

#endregion

}

#endregion Designer generated code
