/*
 * Holds one place-state record of five scalar fields and converts it to and from the protobuf
 * binary wire format through the Google.Protobuf runtime. Serialization enters through WriteTo or
 * MergeFrom(CodedInputStream), which hand off to the buffer-based InternalWriteTo and
 * InternalMergeFrom. CalculateSize has to agree byte for byte with what InternalWriteTo emits. A
 * field at its default value (zero, or the undefined phase) is skipped when writing, sizing,
 * hashing and merging, so a default field and an absent field look the same. Tags the reader does
 * not recognise are kept in _unknownFields and written back out unchanged.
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
///PModuleFruitSlotPlaceState
/// </summary>
public sealed class PModuleFruitSlotPlaceState : pb::IMessage<PModuleFruitSlotPlaceState>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser; its factory creates an empty instance, and parsing then fills that instance
  /// through MergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<PModuleFruitSlotPlaceState> _parser = new pb::MessageParser<PModuleFruitSlotPlaceState>(() => new PModuleFruitSlotPlaceState());
  /// <summary>
  /// Holds fields read from input whose tags this type does not handle; it stays null until one is
  /// met, and every method below treats null as an empty set.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<PModuleFruitSlotPlaceState> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is found by its position in the file descriptor's message list, so this index
    // depends on the order in which the messages are declared.
    get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleFruitSlotReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PModuleFruitSlotPlaceState() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PModuleFruitSlotPlaceState(PModuleFruitSlotPlaceState other) : this() {
    // All five fields are value types, so plain assignment copies them; only the unknown-field set
    // needs a Clone so that the two instances do not share it.
    phase_ = other.phase_;
    bet_ = other.bet_;
    win_ = other.win_;
    kf_ = other.kf_;
    place_ = other.place_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PModuleFruitSlotPlaceState Clone() {
    // Returns an independent copy through the copy constructor; changing the copy leaves this
    // instance untouched.
    return new PModuleFruitSlotPlaceState(this);
  }

  /// <summary>Field number for the "phase" field.</summary>
  public const int PhaseFieldNumber = 1;
  /// <summary>
  /// Starts at the undefined phase, the enum's zero member, which counts as "not set" and is never
  /// written to the wire.
  /// </summary>
  private global::SolreTec.Internal.Proto.GalleNo.PFruitSlotPlacePhases phase_ = global::SolreTec.Internal.Proto.GalleNo.PFruitSlotPlacePhases.PFruitSlotPlacePhaseUndefined;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::SolreTec.Internal.Proto.GalleNo.PFruitSlotPlacePhases Phase {
    get { return phase_; }
    set {
      phase_ = value;
    }
  }

  /// <summary>Field number for the "bet" field.</summary>
  public const int BetFieldNumber = 5;
  private long bet_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Bet {
    get { return bet_; }
    set {
      bet_ = value;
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

  /// <summary>Field number for the "kf" field.</summary>
  public const int KfFieldNumber = 7;
  private long kf_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long Kf {
    get { return kf_; }
    set {
      kf_ = value;
    }
  }

  /// <summary>Field number for the "place" field.</summary>
  public const int PlaceFieldNumber = 8;
  /// <summary>
  /// Encoded as an unsigned varint, so any value from 0 to 4294967295 round-trips with no sign
  /// extension.
  /// </summary>
  private uint place_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint Place {
    get { return place_; }
    set {
      place_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as cast turns an object of any other type into null, and the typed overload below
    // answers null with false.
    return Equals(other as PModuleFruitSlotPlaceState);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(PModuleFruitSlotPlaceState other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Unknown fields are compared as well, so two messages that differ only in unrecognised data
    // are not equal.
    if (Phase != other.Phase) return false;
    if (Bet != other.Bet) return false;
    if (Win != other.Win) return false;
    if (Kf != other.Kf) return false;
    if (Place != other.Place) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-default fields, so a field left at its default adds
    // nothing; this keeps the hashes of messages that Equals treats as equal the same.
    int hash = 1;
    if (Phase != global::SolreTec.Internal.Proto.GalleNo.PFruitSlotPlacePhases.PFruitSlotPlacePhaseUndefined) hash ^= Phase.GetHashCode();
    if (Bet != 0L) hash ^= Bet.GetHashCode();
    if (Win != 0L) hash ^= Win.GetHashCode();
    if (Kf != 0L) hash ^= Kf.GetHashCode();
    if (Place != 0) hash ^= Place.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces a JSON-style text for debugging, not wire bytes.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Routes through the buffer API, which ends up in InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is the field number shifted left three bits plus wire type 0 (varint): phase 1
    // gives 8, bet 5 gives 40, win 6 gives 48, kf 7 gives 56 and place 8 gives 64. Fields are
    // written in field-number order, and only when they are not at their default.
    if (Phase != global::SolreTec.Internal.Proto.GalleNo.PFruitSlotPlacePhases.PFruitSlotPlacePhaseUndefined) {
      output.WriteRawTag(8);
      output.WriteEnum((int) Phase);
    }
    if (Bet != 0L) {
      output.WriteRawTag(40);
      output.WriteInt64(Bet);
    }
    if (Win != 0L) {
      output.WriteRawTag(48);
      output.WriteInt64(Win);
    }
    if (Kf != 0L) {
      output.WriteRawTag(56);
      output.WriteInt64(Kf);
    }
    if (Place != 0) {
      output.WriteRawTag(64);
      output.WriteUInt32(Place);
    }
    // Unknown fields are appended after the known ones, so data this type does not understand
    // survives a read-then-write round trip.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Mirrors InternalWriteTo, where each present field costs one tag byte plus its varint length.
    // For Bet = 300 the varint takes two bytes, so the field adds 3; a negative Int64 or enum
    // value always takes ten bytes.
    int size = 0;
    if (Phase != global::SolreTec.Internal.Proto.GalleNo.PFruitSlotPlacePhases.PFruitSlotPlacePhaseUndefined) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Phase);
    }
    if (Bet != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Bet);
    }
    if (Win != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Win);
    }
    if (Kf != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Kf);
    }
    if (Place != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Place);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(PModuleFruitSlotPlaceState other) {
    // A null source changes nothing.
    if (other == null) {
      return;
    }
    // Only non-default values in other overwrite this instance; a zero in other never clears a
    // value already set here, so merging cannot reset a field.
    if (other.Phase != global::SolreTec.Internal.Proto.GalleNo.PFruitSlotPlacePhases.PFruitSlotPlacePhaseUndefined) {
      Phase = other.Phase;
    }
    if (other.Bet != 0L) {
      Bet = other.Bet;
    }
    if (other.Win != 0L) {
      Win = other.Win;
    }
    if (other.Kf != 0L) {
      Kf = other.Kf;
    }
    if (other.Place != 0) {
      Place = other.Place;
    }
    // Unknown fields from both sides are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Merges into the current values until the stream ends; on an instance that already holds
    // data, only the fields present in the input are overwritten.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop; if the same tag appears again,
    // the later value overwrites the earlier one.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below is kept verbatim in _unknownFields instead of causing a
          // failure, and that includes a known field number sent with a different wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // The integer is cast without a check, so a value with no named enum member is kept as
          // its raw number.
          Phase = (global::SolreTec.Internal.Proto.GalleNo.PFruitSlotPlacePhases) input.ReadEnum();
          break;
        }
        case 40: {
          Bet = input.ReadInt64();
          break;
        }
        case 48: {
          Win = input.ReadInt64();
          break;
        }
        case 56: {
          Kf = input.ReadInt64();
          break;
        }
        case 64: {
          Place = input.ReadUInt32();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
