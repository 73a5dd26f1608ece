/*
 * Serializes, parses, copies, compares and merges two protobuf messages with the Google.Protobuf
 * runtime. PPiggyResponse holds optional PPiggyInitResponse, PPiggyPlaceResponse and
 * PPiggyBankBreak sub-messages and a list of PPiggyBigWin. PPiggyInitResponse holds five uint32
 * values plus lists of places and bank breaks. Parsing goes Parser or MergeFrom(CodedInputStream),
 * then ReadRawMessage, then the InternalMergeFrom tag switch. Writing goes WriteTo, then
 * WriteRawMessage, then InternalWriteTo, whose byte count CalculateSize must reproduce exactly.
 * Tags neither class knows are kept in _unknownFields and written back after the known fields.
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
  /// A sub-message field counts as present only when its reference is non-null. Setting Init, Place
  /// or BankBreak to null drops it from the output, from Equals and from the hash, and the setters
  /// accept null without complaint.
  /// </summary>
  public sealed class PPiggyResponse : pb::IMessage<PPiggyResponse>
      , pb::IBufferMessage
      {
    /// <summary>
    /// Stays null until an unrecognized tag is read. After that it collects those fields as raw
    /// records, so a parse-then-write round trip keeps data this class has no property for.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Readonly, and BigWins has no setter, so callers add, remove or clear entries on this one
    /// list in place. Only the copy constructor gives an instance a different list, a clone of the
    /// source's.
    /// </summary>
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPiggyBigWin> bigWins_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPiggyBigWin>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PPiggyResponse> Parser { get { return _parser; } }
    /// <summary>
    /// Shared by all callers. Its factory makes an empty instance, and parsing then fills that
    /// instance through MergeFrom, so parsed and merged data follow the same rules.
    /// </summary>
    private static readonly pb::MessageParser<PPiggyResponse> _parser = new pb::MessageParser<PPiggyResponse>(() => new PPiggyResponse());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 is this message's position in the file descriptor's message list. If messages are
      // reordered there, this index must change with them or reflection and JSON formatting would
      // use the wrong shape.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModulePiggyReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPiggyResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPiggyResponse(PPiggyResponse other) : this() {
      init_ = other.init_ != null ? other.init_.Clone() : null;
      place_ = other.place_ != null ? other.place_.Clone() : null;
      bankBreak_ = other.bankBreak_ != null ? other.bankBreak_.Clone() : null;
      bigWins_ = other.bigWins_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPiggyResponse Clone() {
      return new PPiggyResponse(this);
    }

    public const int InitFieldNumber = 1;
    private global::SolreTec.Internal.Proto.GalleNo.PPiggyInitResponse init_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PPiggyInitResponse Init {
      get { return init_; }
      set {
        init_ = value;
      }
    }

    public const int PlaceFieldNumber = 2;
    private global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceResponse place_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceResponse Place {
      get { return place_; }
      set {
        place_ = value;
      }
    }

    public const int BankBreakFieldNumber = 3;
    private global::SolreTec.Internal.Proto.GalleNo.PPiggyBankBreak bankBreak_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PPiggyBankBreak BankBreak {
      get { return bankBreak_; }
      set {
        bankBreak_ = value;
      }
    }

    public const int BigWinsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is (4 &lt;&lt; 3) | 2, meaning field 4 with the length-delimited wire type. The codec
    /// writes that tag before each entry and parses entries with PPiggyBigWin.Parser, and it must
    /// agree with case 34 in InternalMergeFrom.
    /// </summary>
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PPiggyBigWin> _repeated_bigWins_codec
        = pb::FieldCodec.ForMessage(34, global::SolreTec.Internal.Proto.GalleNo.PPiggyBigWin.Parser);
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPiggyBigWin> BigWins {
      get { return bigWins_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PPiggyResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PPiggyResponse other) {
      // Null compares unequal, and the same reference returns true without checking any fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null sub-messages as equal, but a null one and an empty instance
      // as unequal, even though both serialize to no bytes.
      if (!object.Equals(Init, other.Init)) return false;
      if (!object.Equals(Place, other.Place)) return false;
      if (!object.Equals(BankBreak, other.BankBreak)) return false;
      // List equality compares count and then each element in order, so the same big wins in a
      // different order make the messages unequal.
      if(!bigWins_.Equals(other.bigWins_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present member. Absent sub-messages add nothing,
      // which keeps two equal messages on the same hash as Equals requires.
      int hash = 1;
      if (init_ != null) hash ^= Init.GetHashCode();
      if (place_ != null) hash ^= Place.GetHashCode();
      if (bankBreak_ != null) hash ^= BankBreak.GetHashCode();
      hash ^= bigWins_.GetHashCode();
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
      // WriteRawMessage hands the stream's buffer to InternalWriteTo below, so both write paths
      // emit identical bytes.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tags 10, 18 and 26 are fields 1, 2 and 3 as (n << 3) | 2. Each tag is followed by the
      // sub-message's length and then its bytes. Fields go out in field-number order, with unknown
      // fields last.
      if (init_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Init);
      }
      if (place_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Place);
      }
      if (bankBreak_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(BankBreak);
      }
      // Writes one tag-34 record per entry, and an empty list writes nothing.
      bigWins_.WriteTo(ref output, _repeated_bigWins_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (init_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Init);
      }
      if (place_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Place);
      }
      if (bankBreak_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BankBreak);
      }
      size += bigWins_.CalculateSize(_repeated_bigWins_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PPiggyResponse other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Sub-messages merge recursively rather than being replaced. A missing local one is first
      // created empty and then receives the other's fields, so fields set only on this side are
      // kept.
      if (other.init_ != null) {
        if (init_ == null) {
          Init = new global::SolreTec.Internal.Proto.GalleNo.PPiggyInitResponse();
        }
        Init.MergeFrom(other.Init);
      }
      if (other.place_ != null) {
        if (place_ == null) {
          Place = new global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceResponse();
        }
        Place.MergeFrom(other.Place);
      }
      if (other.bankBreak_ != null) {
        if (bankBreak_ == null) {
          BankBreak = new global::SolreTec.Internal.Proto.GalleNo.PPiggyBankBreak();
        }
        BankBreak.MergeFrom(other.BankBreak);
      }
      // Lists append rather than replace: merging a response with 2 big wins into one with 3
      // leaves 5.
      bigWins_.Add(other.bigWins_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads into this instance without clearing it first, so parsing into a non-empty message
      // merges the input into what is already there.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length-limited message,
      // which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags, including known field numbers sent with an unexpected wire type,
            // are copied into the unknown-field set instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If tag 10 occurs more than once, each later occurrence merges into the existing Init
            // instead of replacing it, which matches MergeFrom(PPiggyResponse).
            if (init_ == null) {
              Init = new global::SolreTec.Internal.Proto.GalleNo.PPiggyInitResponse();
            }
            input.ReadMessage(Init);
            break;
          }
          case 18: {
            if (place_ == null) {
              Place = new global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceResponse();
            }
            input.ReadMessage(Place);
            break;
          }
          case 26: {
            if (bankBreak_ == null) {
              BankBreak = new global::SolreTec.Internal.Proto.GalleNo.PPiggyBankBreak();
            }
            input.ReadMessage(BankBreak);
            break;
          }
          case 34: {
            // Each tag-34 record appends one PPiggyBigWin parsed by the codec.
            bigWins_.AddEntriesFrom(ref input, _repeated_bigWins_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Five uint32 scalars and two repeated message fields. Scalars have no presence flag, so 0
  /// stands for "not set" and is never written to the stream.
  /// </summary>
  public sealed class PPiggyInitResponse : pb::IMessage<PPiggyInitResponse>
      , pb::IBufferMessage
      {
    private pb::UnknownFieldSet _unknownFields;
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceResponse> places_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceResponse>();
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPiggyBankBreak> bankBreaks_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPiggyBankBreak>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PPiggyInitResponse> Parser { get { return _parser; } }
    /// <summary>
    /// Shared parser; each parse starts from a fresh empty instance, so all scalars begin at 0 and
    /// both lists begin empty.
    /// </summary>
    private static readonly pb::MessageParser<PPiggyInitResponse> _parser = new pb::MessageParser<PPiggyInitResponse>(() => new PPiggyInitResponse());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 is this message's position in the same file descriptor list that PPiggyResponse
      // reads at index 3.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModulePiggyReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPiggyInitResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPiggyInitResponse(PPiggyInitResponse other) : this() {
      // Scalars are copied by value and both lists are cloned, so the copy owns separate lists and
      // separate elements.
      tickIntervalMs_ = other.tickIntervalMs_;
      energyPercentLossPerTick_ = other.energyPercentLossPerTick_;
      energyPercentGainPerHit_ = other.energyPercentGainPerHit_;
      minEnergyPercentRequiredForBankBreak_ = other.minEnergyPercentRequiredForBankBreak_;
      minStarsCountRequiredForBonusGame_ = other.minStarsCountRequiredForBonusGame_;
      places_ = other.places_.Clone();
      bankBreaks_ = other.bankBreaks_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PPiggyInitResponse Clone() {
      return new PPiggyInitResponse(this);
    }

    public const int TickIntervalMsFieldNumber = 1;
    /// <summary>
    /// The setter stores any uint as given with no range check. This holds for all five scalars, so
    /// a percent value above 100 is kept as sent.
    /// </summary>
    private uint tickIntervalMs_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint TickIntervalMs {
      get { return tickIntervalMs_; }
      set {
        tickIntervalMs_ = value;
      }
    }

    public const int EnergyPercentLossPerTickFieldNumber = 2;
    private uint energyPercentLossPerTick_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint EnergyPercentLossPerTick {
      get { return energyPercentLossPerTick_; }
      set {
        energyPercentLossPerTick_ = value;
      }
    }

    public const int EnergyPercentGainPerHitFieldNumber = 3;
    private uint energyPercentGainPerHit_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint EnergyPercentGainPerHit {
      get { return energyPercentGainPerHit_; }
      set {
        energyPercentGainPerHit_ = value;
      }
    }

    public const int MinEnergyPercentRequiredForBankBreakFieldNumber = 4;
    private uint minEnergyPercentRequiredForBankBreak_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint MinEnergyPercentRequiredForBankBreak {
      get { return minEnergyPercentRequiredForBankBreak_; }
      set {
        minEnergyPercentRequiredForBankBreak_ = value;
      }
    }

    public const int MinStarsCountRequiredForBonusGameFieldNumber = 5;
    private uint minStarsCountRequiredForBonusGame_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint MinStarsCountRequiredForBonusGame {
      get { return minStarsCountRequiredForBonusGame_; }
      set {
        minStarsCountRequiredForBonusGame_ = value;
      }
    }

    public const int PlacesFieldNumber = 6;
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceResponse> _repeated_places_codec
        = pb::FieldCodec.ForMessage(50, global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceResponse.Parser);
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceResponse> Places {
      get { return places_; }
    }

    public const int BankBreaksFieldNumber = 7;
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PPiggyBankBreak> _repeated_bankBreaks_codec
        = pb::FieldCodec.ForMessage(58, global::SolreTec.Internal.Proto.GalleNo.PPiggyBankBreak.Parser);
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PPiggyBankBreak> BankBreaks {
      get { return bankBreaks_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PPiggyInitResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PPiggyInitResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalars are compared directly, so a field set explicitly to 0 equals one that was never
      // set.
      if (TickIntervalMs != other.TickIntervalMs) return false;
      if (EnergyPercentLossPerTick != other.EnergyPercentLossPerTick) return false;
      if (EnergyPercentGainPerHit != other.EnergyPercentGainPerHit) return false;
      if (MinEnergyPercentRequiredForBankBreak != other.MinEnergyPercentRequiredForBankBreak) return false;
      if (MinStarsCountRequiredForBonusGame != other.MinStarsCountRequiredForBonusGame) return false;
      if(!places_.Equals(other.places_)) return false;
      if(!bankBreaks_.Equals(other.bankBreaks_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A zero scalar is skipped, which matches Equals treating zero as absent; the lists are
      // always mixed in, even when empty.
      if (TickIntervalMs != 0) hash ^= TickIntervalMs.GetHashCode();
      if (EnergyPercentLossPerTick != 0) hash ^= EnergyPercentLossPerTick.GetHashCode();
      if (EnergyPercentGainPerHit != 0) hash ^= EnergyPercentGainPerHit.GetHashCode();
      if (MinEnergyPercentRequiredForBankBreak != 0) hash ^= MinEnergyPercentRequiredForBankBreak.GetHashCode();
      if (MinStarsCountRequiredForBonusGame != 0) hash ^= MinStarsCountRequiredForBonusGame.GetHashCode();
      hash ^= places_.GetHashCode();
      hash ^= bankBreaks_.GetHashCode();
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
      // Tags 8 to 40 are fields 1 to 5 with varint wire type 0; for example, 40 is (5 << 3) | 0.
      // Zeros are skipped, so an all-zero message with empty lists writes zero bytes.
      if (TickIntervalMs != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(TickIntervalMs);
      }
      if (EnergyPercentLossPerTick != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(EnergyPercentLossPerTick);
      }
      if (EnergyPercentGainPerHit != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(EnergyPercentGainPerHit);
      }
      if (MinEnergyPercentRequiredForBankBreak != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(MinEnergyPercentRequiredForBankBreak);
      }
      if (MinStarsCountRequiredForBonusGame != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(MinStarsCountRequiredForBonusGame);
      }
      // Places are written before bank breaks to keep field-number order. Each element gets its
      // own tag and length prefix.
      places_.WriteTo(ref output, _repeated_places_codec);
      bankBreaks_.WriteTo(ref output, _repeated_bankBreaks_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Each non-zero scalar costs one tag byte plus its varint, with 7 value bits per byte. A
      // value of 100 takes 1 + 1 = 2 bytes, 1000 takes 1 + 2 = 3, and uint.MaxValue takes 1 + 5 =
      // 6.
      if (TickIntervalMs != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TickIntervalMs);
      }
      if (EnergyPercentLossPerTick != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EnergyPercentLossPerTick);
      }
      if (EnergyPercentGainPerHit != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EnergyPercentGainPerHit);
      }
      if (MinEnergyPercentRequiredForBankBreak != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MinEnergyPercentRequiredForBankBreak);
      }
      if (MinStarsCountRequiredForBonusGame != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(MinStarsCountRequiredForBonusGame);
      }
      // Repeated sizes include a tag and a length prefix for every element. These must stay in
      // step with InternalWriteTo, or a nesting message would write a wrong length.
      size += places_.CalculateSize(_repeated_places_codec);
      size += bankBreaks_.CalculateSize(_repeated_bankBreaks_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PPiggyInitResponse other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite. Merging a source whose EnergyPercentGainPerHit is 0 leaves
      // the local value alone, so a merge can never reset a scalar to 0.
      if (other.TickIntervalMs != 0) {
        TickIntervalMs = other.TickIntervalMs;
      }
      if (other.EnergyPercentLossPerTick != 0) {
        EnergyPercentLossPerTick = other.EnergyPercentLossPerTick;
      }
      if (other.EnergyPercentGainPerHit != 0) {
        EnergyPercentGainPerHit = other.EnergyPercentGainPerHit;
      }
      if (other.MinEnergyPercentRequiredForBankBreak != 0) {
        MinEnergyPercentRequiredForBankBreak = other.MinEnergyPercentRequiredForBankBreak;
      }
      if (other.MinStarsCountRequiredForBonusGame != 0) {
        MinStarsCountRequiredForBonusGame = other.MinStarsCountRequiredForBonusGame;
      }
      // Both lists append the other's elements in order, so nothing is deduplicated: merging a
      // message into itself doubles both lists.
      places_.Add(other.places_);
      bankBreaks_.Add(other.bankBreaks_);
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
      // Reading stops when ReadTag returns 0 at the end of this message's bytes.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are kept verbatim in the unknown-field set and written back later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // A scalar sent more than once is overwritten by each occurrence, so the last value
          // wins. Reading an explicit 0 here does set the field to 0, unlike
          // MergeFrom(PPiggyInitResponse).
          case 8: {
            TickIntervalMs = input.ReadUInt32();
            break;
          }
          case 16: {
            EnergyPercentLossPerTick = input.ReadUInt32();
            break;
          }
          case 24: {
            EnergyPercentGainPerHit = input.ReadUInt32();
            break;
          }
          case 32: {
            MinEnergyPercentRequiredForBankBreak = input.ReadUInt32();
            break;
          }
          case 40: {
            MinStarsCountRequiredForBonusGame = input.ReadUInt32();
            break;
          }
          // Each tag-50 record appends one place, and each tag-58 record below appends one bank
          // break, in the order they appear in the stream.
          case 50: {
            places_.AddEntriesFrom(ref input, _repeated_places_codec);
            break;
          }
          case 58: {
            bankBreaks_.AddEntriesFrom(ref input, _repeated_bankBreaks_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
