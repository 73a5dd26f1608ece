/*
 * Holds one cashdesk module state as a Protocol Buffers message: a string key, a dirty flag, and
 * up to seven nested receipt messages, each optional and absent when null. Writing runs from
 * WriteTo into InternalWriteTo, which emits only non-default fields in ascending field-number
 * order, and CalculateSize must apply the same conditions so length prefixes match the bytes
 * written. Parsing runs from MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches
 * on wire tags and keeps unrecognised ones in _unknownFields so they survive a round trip. Clone,
 * MergeFrom(other), Equals and GetHashCode all walk the same field set and must be kept in step
 * when a field is added.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Messages
  public sealed class PCashdeskModuleState : pb::IMessage<PCashdeskModuleState>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory yields an empty instance; parsing fills that instance through
    /// MergeFrom, so fields missing from the input keep their defaults: empty Key, false IsDirty
    /// and null receipts.
    /// </summary>
    private static readonly pb::MessageParser<PCashdeskModuleState> _parser = new pb::MessageParser<PCashdeskModuleState>(() => new PCashdeskModuleState());
    /// <summary>
    /// Holds fields read with tags this type does not recognise; it stays null until one appears,
    /// and is written back out after the known fields so that data is not lost on re-serialization.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PCashdeskModuleState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 selects this message from the message list of the GalleNoModuleReflection file
      // descriptor; it must match the position of the message in that descriptor, or reflection
      // and JSON formatting will describe the wrong type.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PCashdeskModuleState() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PCashdeskModuleState(PCashdeskModuleState other) : this() {
      // Key is an immutable string and IsDirty a value type, so plain assignment is enough; each
      // receipt is cloned so the copy and the source never share a mutable nested message, and a
      // null receipt stays null.
      key_ = other.key_;
      isDirty_ = other.isDirty_;
      keno_ = other.keno_ != null ? other.keno_.Clone() : null;
      penalty_ = other.penalty_ != null ? other.penalty_.Clone() : null;
      fortuna_ = other.fortuna_ != null ? other.fortuna_.Clone() : null;
      balls_ = other.balls_ != null ? other.balls_.Clone() : null;
      races_ = other.races_ != null ? other.races_.Clone() : null;
      luckySix_ = other.luckySix_ != null ? other.luckySix_.Clone() : null;
      rocket_ = other.rocket_ != null ? other.rocket_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PCashdeskModuleState Clone() {
      return new PCashdeskModuleState(this);
    }

    /// <summary>Field number for the "key" field.</summary>
    public const int KeyFieldNumber = 1;
    /// <summary>
    /// Starts empty rather than null, and the setter rejects null, so Key.Length is read without a
    /// null check in the hash, size and write paths.
    /// </summary>
    private string key_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Key {
      get { return key_; }
      set {
        // CheckNotNull throws ArgumentNullException for null; to clear the key assign an empty
        // string, which also drops the field from the serialized output.
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_dirty" field.</summary>
    public const int IsDirtyFieldNumber = 2;
    private bool isDirty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsDirty {
      get { return isDirty_; }
      set {
        isDirty_ = value;
      }
    }

    /// <summary>Field number for the "keno" field.</summary>
    public const int KenoFieldNumber = 10;
    /// <summary>
    /// Receipt fields 10 to 16 are each optional: null means absent, and only non-null receipts are
    /// serialized, hashed or merged.
    /// </summary>
    private global::SolreTec.Internal.Proto.GalleNo.PKenoReceipt keno_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PKenoReceipt Keno {
      get { return keno_; }
      set {
        keno_ = value;
      }
    }

    /// <summary>Field number for the "penalty" field.</summary>
    public const int PenaltyFieldNumber = 11;
    private global::SolreTec.Internal.Proto.GalleNo.PPenaltyReceipt penalty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PPenaltyReceipt Penalty {
      get { return penalty_; }
      set {
        penalty_ = value;
      }
    }

    /// <summary>Field number for the "fortuna" field.</summary>
    public const int FortunaFieldNumber = 12;
    private global::SolreTec.Internal.Proto.GalleNo.PFortunaReceipt fortuna_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PFortunaReceipt Fortuna {
      get { return fortuna_; }
      set {
        fortuna_ = value;
      }
    }

    /// <summary>Field number for the "balls" field.</summary>
    public const int BallsFieldNumber = 13;
    private global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt balls_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt Balls {
      get { return balls_; }
      set {
        balls_ = value;
      }
    }

    /// <summary>Field number for the "races" field.</summary>
    public const int RacesFieldNumber = 14;
    private global::SolreTec.Internal.Proto.GalleNo.PRacesReceipt races_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PRacesReceipt Races {
      get { return races_; }
      set {
        races_ = value;
      }
    }

    /// <summary>Field number for the "lucky_six" field.</summary>
    public const int LuckySixFieldNumber = 15;
    private global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt luckySix_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt LuckySix {
      get { return luckySix_; }
      set {
        luckySix_ = value;
      }
    }

    /// <summary>Field number for the "rocket" field.</summary>
    public const int RocketFieldNumber = 16;
    private global::SolreTec.Internal.Proto.GalleNo.PRocketReceipt rocket_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PRocketReceipt Rocket {
      get { return rocket_; }
      set {
        rocket_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast gives null for any other type, which the typed overload reports as unequal.
      return Equals(other as PCashdeskModuleState);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PCashdeskModuleState other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared by value: strings with !=, which is ordinal, and receipts through
      // object.Equals, which treats two nulls as equal and otherwise calls the receipt's own
      // Equals; unknown fields take part too, so two messages that differ only in unrecognised
      // data are unequal.
      if (Key != other.Key) return false;
      if (IsDirty != other.IsDirty) return false;
      if (!object.Equals(Keno, other.Keno)) return false;
      if (!object.Equals(Penalty, other.Penalty)) return false;
      if (!object.Equals(Fortuna, other.Fortuna)) return false;
      if (!object.Equals(Balls, other.Balls)) return false;
      if (!object.Equals(Races, other.Races)) return false;
      if (!object.Equals(LuckySix, other.LuckySix)) return false;
      if (!object.Equals(Rocket, other.Rocket)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // A field contributes only when it differs from its default, matching the serialization
      // conditions, so a default field and an absent one hash alike; XOR makes the result
      // independent of field order, and since Equals compares the same fields, equal messages get
      // equal hashes.
      int hash = 1;
      if (Key.Length != 0) hash ^= Key.GetHashCode();
      if (IsDirty != false) hash ^= IsDirty.GetHashCode();
      if (keno_ != null) hash ^= Keno.GetHashCode();
      if (penalty_ != null) hash ^= Penalty.GetHashCode();
      if (fortuna_ != null) hash ^= Fortuna.GetHashCode();
      if (balls_ != null) hash ^= Balls.GetHashCode();
      if (races_ != null) hash ^= Races.GetHashCode();
      if (luckySix_ != null) hash ^= LuckySix.GetHashCode();
      if (rocket_ != null) hash ^= Rocket.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for debugging, using the descriptor above to find field names.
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
      // Each tag is the field number shifted left three bits ORed with the wire type: Key is field
      // 1 with length-delimited type 2, giving 1*8+2 = 10; IsDirty is field 2 with varint type 0,
      // giving 16. A default field writes nothing, so a message with every field at its default
      // serializes to zero bytes.
      if (Key.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      if (IsDirty != false) {
        output.WriteRawTag(16);
        output.WriteBool(IsDirty);
      }
      if (keno_ != null) {
        // Receipt tags follow the same rule with wire type 2: field 10 gives 82, up to field 15
        // giving 122, each a single varint byte because it is below 128.
        output.WriteRawTag(82);
        output.WriteMessage(Keno);
      }
      if (penalty_ != null) {
        output.WriteRawTag(90);
        output.WriteMessage(Penalty);
      }
      if (fortuna_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(Fortuna);
      }
      if (balls_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(Balls);
      }
      if (races_ != null) {
        output.WriteRawTag(114);
        output.WriteMessage(Races);
      }
      if (luckySix_ != null) {
        output.WriteRawTag(122);
        output.WriteMessage(LuckySix);
      }
      if (rocket_ != null) {
        // Field 16 gives 16*8+2 = 130, which needs two varint bytes: the low seven bits (2) with
        // the continuation bit set make 130, then 1 carries the remaining bit.
        output.WriteRawTag(130, 1);
        output.WriteMessage(Rocket);
      }
      // Unknown fields go after all known ones, so a message parsed and written again keeps them,
      // though possibly at a different position than in the input.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must mirror InternalWriteTo condition for condition; a mismatch produces wrong length
      // prefixes when this message is nested inside another.
      int size = 0;
      if (Key.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
      }
      if (IsDirty != false) {
        // One tag byte plus one byte for the bool varint.
        size += 1 + 1;
      }
      if (keno_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Keno);
      }
      if (penalty_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Penalty);
      }
      if (fortuna_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Fortuna);
      }
      if (balls_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Balls);
      }
      if (races_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Races);
      }
      if (luckySix_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LuckySix);
      }
      if (rocket_ != null) {
        // Two bytes for the tag because 130 does not fit a single varint byte, as in
        // InternalWriteTo.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Rocket);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PCashdeskModuleState other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Scalars are overwritten only when the source holds a non-default value, so a merge can set
      // Key or raise IsDirty but never clear them. Example: this has Key "a" and IsDirty true,
      // other has an empty Key and IsDirty false; after merging this still has "a" and true.
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      if (other.IsDirty != false) {
        IsDirty = other.IsDirty;
      }
      if (other.keno_ != null) {
        // Receipts are merged field by field instead of replaced: an absent target gets a new
        // empty receipt first, and a present one keeps any values the source does not override.
        if (keno_ == null) {
          Keno = new global::SolreTec.Internal.Proto.GalleNo.PKenoReceipt();
        }
        Keno.MergeFrom(other.Keno);
      }
      if (other.penalty_ != null) {
        if (penalty_ == null) {
          Penalty = new global::SolreTec.Internal.Proto.GalleNo.PPenaltyReceipt();
        }
        Penalty.MergeFrom(other.Penalty);
      }
      if (other.fortuna_ != null) {
        if (fortuna_ == null) {
          Fortuna = new global::SolreTec.Internal.Proto.GalleNo.PFortunaReceipt();
        }
        Fortuna.MergeFrom(other.Fortuna);
      }
      if (other.balls_ != null) {
        if (balls_ == null) {
          Balls = new global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt();
        }
        Balls.MergeFrom(other.Balls);
      }
      if (other.races_ != null) {
        if (races_ == null) {
          Races = new global::SolreTec.Internal.Proto.GalleNo.PRacesReceipt();
        }
        Races.MergeFrom(other.Races);
      }
      if (other.luckySix_ != null) {
        if (luckySix_ == null) {
          LuckySix = new global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt();
        }
        LuckySix.MergeFrom(other.LuckySix);
      }
      if (other.rocket_ != null) {
        if (rocket_ == null) {
          Rocket = new global::SolreTec.Internal.Proto.GalleNo.PRocketReceipt();
        }
        Rocket.MergeFrom(other.Rocket);
      }
      // Combines both unknown-field sets; either side may be null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads the stream into this instance through InternalMergeFrom; existing values are merged
      // with, not cleared, so parse into a fresh instance for a clean result.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 once the input or the current length limit is exhausted, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with an unexpected
            // wire type, is stored in _unknownFields instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a scalar field appears more than once in the input, each read overwrites the
            // last, so the final occurrence wins.
            Key = input.ReadString();
            break;
          }
          case 16: {
            IsDirty = input.ReadBool();
            break;
          }
          case 82: {
            // A message field seen more than once is merged into the existing receipt rather than
            // replaced, matching MergeFrom(other).
            if (keno_ == null) {
              Keno = new global::SolreTec.Internal.Proto.GalleNo.PKenoReceipt();
            }
            input.ReadMessage(Keno);
            break;
          }
          case 90: {
            if (penalty_ == null) {
              Penalty = new global::SolreTec.Internal.Proto.GalleNo.PPenaltyReceipt();
            }
            input.ReadMessage(Penalty);
            break;
          }
          case 98: {
            if (fortuna_ == null) {
              Fortuna = new global::SolreTec.Internal.Proto.GalleNo.PFortunaReceipt();
            }
            input.ReadMessage(Fortuna);
            break;
          }
          case 106: {
            if (balls_ == null) {
              Balls = new global::SolreTec.Internal.Proto.GalleNo.PBallsReceipt();
            }
            input.ReadMessage(Balls);
            break;
          }
          case 114: {
            if (races_ == null) {
              Races = new global::SolreTec.Internal.Proto.GalleNo.PRacesReceipt();
            }
            input.ReadMessage(Races);
            break;
          }
          case 122: {
            if (luckySix_ == null) {
              LuckySix = new global::SolreTec.Internal.Proto.GalleNo.PLuckySixReceipt();
            }
            input.ReadMessage(LuckySix);
            break;
          }
          // ReadTag returns the decoded varint, so the two bytes 130, 1 written for Rocket arrive
          // here as the single value 130.
          case 130: {
            if (rocket_ == null) {
              Rocket = new global::SolreTec.Internal.Proto.GalleNo.PRocketReceipt();
            }
            input.ReadMessage(Rocket);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
