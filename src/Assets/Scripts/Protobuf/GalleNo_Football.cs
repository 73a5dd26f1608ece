/*
 * Defines a Protocol Buffers message with four 64-bit integer fields: the start, end, current time
 * and final keyframe of a freestyle animation. Bytes come in through InternalMergeFrom, which
 * reads tags until input ends, and go out through InternalWriteTo, which writes only the fields
 * that are not zero. CalculateSize predicts the byte count of that same output. Clone, Equals,
 * GetHashCode and MergeFrom all handle the same four fields plus any unrecognized fields kept from
 * parsing. The wire layout is tied to the field numbers 1 to 4, so those numbers must stay fixed.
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
/// Анимация фристайла
/// </summary>
public sealed partial class PFootballFreestyle : pb::IMessage<PFootballFreestyle>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for the whole type; its factory lambda makes a fresh empty message for every
  /// parse, so parsed messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<PFootballFreestyle> _parser = new pb::MessageParser<PFootballFreestyle>(() => new PFootballFreestyle());
  /// <summary>
  /// Fields whose tag this type does not recognize are stored here and written back out. This keeps
  /// a round trip lossless when the sender has fields this code lacks. It stays null until the
  /// first unknown field is read.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<PFootballFreestyle> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The message is the entry at index 1 of the file descriptor's message list, so that order
    // must match the descriptor the reflection class builds.
    get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoFootballReflection.Descriptor.MessageTypes[1]; }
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
  public PFootballFreestyle() {
    // Partial hook: this call does nothing unless another part of this partial class gives
    // OnConstruction a body.
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PFootballFreestyle(PFootballFreestyle other) : this() {
    // Chaining to this() makes copies run the OnConstruction hook as well. All four fields are
    // plain longs, so assigning them is a full copy.
    startTime_ = other.startTime_;
    endTime_ = other.endTime_;
    currentTime_ = other.currentTime_;
    finalKf_ = other.finalKf_;
    // Unknown fields are cloned rather than shared, so later merges into the copy do not alter the
    // source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public PFootballFreestyle Clone() {
    return new PFootballFreestyle(this);
  }

  /// <summary>Field number for the "start_time" field.</summary>
  public const int StartTimeFieldNumber = 1;
  private long startTime_;
  /// <summary>
  /// время начала анимации фристайла
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long StartTime {
    get { return startTime_; }
    set {
      // Setters store any long unchanged; no range between StartTime, EndTime and FinalKf is
      // checked in this type.
      startTime_ = value;
    }
  }

  /// <summary>Field number for the "end_time" field.</summary>
  public const int EndTimeFieldNumber = 2;
  private long endTime_;
  /// <summary>
  /// время конца анимации фристайла, максимум (FinalKf - 1)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long EndTime {
    get { return endTime_; }
    set {
      endTime_ = value;
    }
  }

  /// <summary>Field number for the "current_time" field.</summary>
  public const int CurrentTimeFieldNumber = 3;
  private long currentTime_;
  /// <summary>
  /// текущее время проигрывания анимации фристайла (декремент 1 от StartTime до EndTime)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long CurrentTime {
    get { return currentTime_; }
    set {
      currentTime_ = value;
    }
  }

  /// <summary>Field number for the "final_kf" field.</summary>
  public const int FinalKfFieldNumber = 4;
  private long finalKf_;
  /// <summary>
  /// последний кейфрейм анимации фристайла
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public long FinalKf {
    get { return finalKf_; }
    set {
      finalKf_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as cast gives null for any other type, and the typed overload returns false for null.
    return Equals(other as PFootballFreestyle);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(PFootballFreestyle other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared in declaration order and the method returns at the first difference.
    // Unknown fields count too, so two messages with equal known fields can still differ.
    if (StartTime != other.StartTime) return false;
    if (EndTime != other.EndTime) return false;
    if (CurrentTime != other.CurrentTime) return false;
    if (FinalKf != other.FinalKf) return false;
    // The static object.Equals returns true when both sets are null.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Zero fields are skipped, matching how they are left out on the wire. A message with
    // StartTime 0 therefore hashes the same as one where it was never set.
    int hash = 1;
    if (StartTime != 0L) hash ^= StartTime.GetHashCode();
    if (EndTime != 0L) hash ^= EndTime.GetHashCode();
    if (CurrentTime != 0L) hash ^= CurrentTime.GetHashCode();
    if (FinalKf != 0L) hash ^= FinalKf.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Gives a JSON-style text of the message for logs and debugging, not a wire format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands off to InternalWriteTo through the buffer-based write path.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 8 is field 1 with varint wire type, since (1 << 3) | 0 = 8. Zero is the proto3 default
    // and is not written, so a reader gets 0 back anyway.
    if (StartTime != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(StartTime);
    }
    if (EndTime != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(EndTime);
    }
    if (CurrentTime != 0L) {
      output.WriteRawTag(24);
      output.WriteInt64(CurrentTime);
    }
    if (FinalKf != 0L) {
      output.WriteRawTag(32);
      output.WriteInt64(FinalKf);
    }
    // Unknown fields are written after the known ones, in the form they were read.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Each branch mirrors a branch of InternalWriteTo, so changing one without the other makes the
    // predicted size and the written bytes disagree. The 1 is the one-byte tag. For example,
    // StartTime = 300 encodes as a two-byte varint, which adds 1 + 2 = 3. A negative long always
    // takes 10 varint bytes.
    int size = 0;
    if (StartTime != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartTime);
    }
    if (EndTime != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(EndTime);
    }
    if (CurrentTime != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(CurrentTime);
    }
    if (FinalKf != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(FinalKf);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(PFootballFreestyle other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-zero values overwrite, so a merge can never reset a field back to 0. To clear a
    // field, assign 0 directly.
    if (other.StartTime != 0L) {
      StartTime = other.StartTime;
    }
    if (other.EndTime != 0L) {
      EndTime = other.EndTime;
    }
    if (other.CurrentTime != 0L) {
      CurrentTime = other.CurrentTime;
    }
    if (other.FinalKf != 0L) {
      FinalKf = other.FinalKf;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Hands off to InternalMergeFrom, so reading a stream merges into the current values rather
    // than replacing the message.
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
            // Any tag not handled below, including a known field number with an unexpected wire
            // type, is kept in the unknown set instead of causing an error.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // When a field appears more than once in the input, the last value read wins.
            StartTime = input.ReadInt64();
            break;
          }
          case 16: {
            EndTime = input.ReadInt64();
            break;
          }
          case 24: {
            CurrentTime = input.ReadInt64();
            break;
          }
          case 32: {
            FinalKf = input.ReadInt64();
            break;
          }
        }
    }
  }
}

#endregion

}

#endregion Designer generated code
