/*
 * Defines two protocol buffer message classes that hold typed field values and convert them to and
 * from the protobuf binary wire format. Parsing goes through the static Parser, which builds an
 * empty instance and then runs InternalMergeFrom: it reads tags until the input ends, stores known
 * fields through their setters and keeps every other tag in _unknownFields. Writing runs
 * CalculateSize and InternalWriteTo over the same fields in ascending field-number order, skipping
 * values equal to their defaults, and then appends the kept unknown fields so they survive a
 * read-write round trip. Clone, Equals, GetHashCode and MergeFrom all work over this same set of
 * fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace SolreTec.Internal.Proto.GalleNo
{
    /// <summary>
    /// Message with ten scalar fields (numbers 1 to 10) and one map field (number 11). Each field
    /// keeps its value in a private backing field and is reached through a property.
    /// </summary>
    public sealed class PPiggyPlaceResponse : pb::IMessage<PPiggyPlaceResponse>, pb::IBufferMessage
    {
        /// <summary>
        /// Shared by every caller; its factory gives each parse a fresh empty instance, so parsed
        /// data never leaks between messages.
        /// </summary>
        static readonly pb::MessageParser<PPiggyPlaceResponse> _parser = new pb::MessageParser<PPiggyPlaceResponse>(() => new PPiggyPlaceResponse());
        /// <summary>
        /// Stays null until a parse or merge meets a tag this class does not handle; Equals,
        /// GetHashCode, CalculateSize and InternalWriteTo all allow for the null case.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
    
        /// <summary>
        /// za mestakot
        /// </summary>
        public const int PlaceFieldNumber = 1;
        private uint place_;
    
        public const int StatusFieldNumber = 2;
        /// <summary>
        /// UNSPECIFIED acts as the unset value: a status equal to it is never written, never copied
        /// by MergeFrom and left out of the hash.
        /// </summary>
        private global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceStatus status_ = global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceStatus.PIGGY_PLACE_STATUS_UNSPECIFIED;
    
        /// <summary>
        /// kol broj na stars
        /// </summary>
        public const int StarsCountFieldNumber = 3;
        private uint starsCount_;
    
        public const int BetFieldNumber = 4;
        private long bet_;
    
        public const int EventFieldNumber = 5;
        /// <summary>
        /// Starts as an empty string rather than null, and the setter rejects null, so the
        /// Event.Length checks below can never throw.
        /// </summary>
        private string event_ = "";
    
        public const int WinFieldNumber = 6;
        private long win_;
    
        public const int BonusWinFieldNumber = 7;
        private long bonusWin_;
    
        public const int BonusMultiplierFieldNumber = 8;
        private long bonusMultiplier_;
    
        public const int TotalWinFieldNumber = 9;
        private long totalWin_;
    
        public const int EnergyPercentFieldNumber = 10;
        private uint energyPercent_;
    
        public const int StarsCountPerBetFieldNumber = 11;
        /// <summary>
        /// Map entries travel as tag 90 (field 11 shifted left three bits, plus wire type 2 for
        /// length-delimited data). Inside each entry the key uses tag 8 (field 1, varint) and the
        /// value uses tag 16 (field 2, varint), with 0 as the default for both.
        /// </summary>
        private static readonly pbc::MapField<ulong, uint>.Codec _map_starsCountPerBet_codec
            = new pbc::MapField<ulong, uint>.Codec(pb::FieldCodec.ForUInt64(8, 0UL), pb::FieldCodec.ForUInt32(16, 0), 90);
        /// <summary>
        /// Readonly and exposed only through a getter, so callers change the map's contents in
        /// place and never swap the instance.
        /// </summary>
        private readonly pbc::MapField<ulong, uint> starsCountPerBet_ = new pbc::MapField<ulong, uint>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<PPiggyPlaceResponse> Parser { get { return _parser; } }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Looks up entry 6 in the descriptor's message-type list, so this index must stay in
          // step with the order in which the descriptor lists its messages.
          get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModulePiggyReflection.Descriptor.MessageTypes[6]; }
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PPiggyPlaceResponse() {
        }
    
        /// <summary>
        /// Copies each scalar field directly. Strings are immutable, so sharing them is harmless,
        /// but the map and the unknown fields are cloned so that editing the copy leaves the source
        /// untouched.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PPiggyPlaceResponse(PPiggyPlaceResponse other) : this() {
          place_ = other.place_;
          status_ = other.status_;
          starsCount_ = other.starsCount_;
          bet_ = other.bet_;
          event_ = other.event_;
          win_ = other.win_;
          bonusWin_ = other.bonusWin_;
          bonusMultiplier_ = other.bonusMultiplier_;
          totalWin_ = other.totalWin_;
          energyPercent_ = other.energyPercent_;
          starsCountPerBet_ = other.starsCountPerBet_.Clone();
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PPiggyPlaceResponse Clone() {
          return new PPiggyPlaceResponse(this);
        }

        /// <summary>
        /// za mestakot
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint Place {
          get { return place_; }
          set {
            place_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceStatus Status {
          get { return status_; }
          set {
            status_ = value;
          }
        }

        /// <summary>
        /// kol broj na stars
        /// </summary>
        [global::System.ObsoleteAttribute]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint StarsCount {
          // Carries the Obsolete attribute, yet it is still compared, hashed, written as tag 24
          // and parsed like any other field, so dropping it would change the wire data.
          get { return starsCount_; }
          set {
            starsCount_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long Bet {
          get { return bet_; }
          set {
            bet_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Event {
          get { return event_; }
          set {
            // ProtoPreconditions.CheckNotNull throws ArgumentNullException for null, so callers
            // must pass an empty string to clear the field.
            event_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long Win {
          get { return win_; }
          set {
            win_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long BonusWin {
          get { return bonusWin_; }
          set {
            bonusWin_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long BonusMultiplier {
          get { return bonusMultiplier_; }
          set {
            bonusMultiplier_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long TotalWin {
          get { return totalWin_; }
          set {
            totalWin_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint EnergyPercent {
          get { return energyPercent_; }
          set {
            energyPercent_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::MapField<ulong, uint> StarsCountPerBet {
          // Has no setter; the map is filled with the MapField indexer or Add, or by merging.
          get { return starsCountPerBet_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as PPiggyPlaceResponse);
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(PPiggyPlaceResponse other) {
          // Compares every field, including default ones, then the unknown fields. Two messages
          // that differ only in an unrecognised tag are therefore not equal.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Place != other.Place) return false;
          if (Status != other.Status) return false;
          if (StarsCount != other.StarsCount) return false;
          if (Bet != other.Bet) return false;
          if (Event != other.Event) return false;
          if (Win != other.Win) return false;
          if (BonusWin != other.BonusWin) return false;
          if (BonusMultiplier != other.BonusMultiplier) return false;
          if (TotalWin != other.TotalWin) return false;
          if (EnergyPercent != other.EnergyPercent) return false;
          // MapField.Equals compares entries by key and value, not by reference.
          if (!StarsCountPerBet.Equals(other.StarsCountPerBet)) return false;
          return Equals(_unknownFields, other._unknownFields);
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          // XORs in only the fields that differ from their defaults, which matches Equals: equal
          // messages have equal defaults and so skip the same fields. Starting from 1 keeps an
          // all-default message from hashing to 0.
          int hash = 1;
          if (Place != 0) hash ^= Place.GetHashCode();
          if (Status != global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceStatus.PIGGY_PLACE_STATUS_UNSPECIFIED) hash ^= Status.GetHashCode();
          if (StarsCount != 0) hash ^= StarsCount.GetHashCode();
          if (Bet != 0L) hash ^= Bet.GetHashCode();
          if (Event.Length != 0) hash ^= Event.GetHashCode();
          if (Win != 0L) hash ^= Win.GetHashCode();
          if (BonusWin != 0L) hash ^= BonusWin.GetHashCode();
          if (BonusMultiplier != 0L) hash ^= BonusMultiplier.GetHashCode();
          if (TotalWin != 0L) hash ^= TotalWin.GetHashCode();
          if (EnergyPercent != 0) hash ^= EnergyPercent.GetHashCode();
          // Mixed in unconditionally because the map's own hash already covers the empty case.
          hash ^= StarsCountPerBet.GetHashCode();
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
          // WriteRawMessage hands the stream's buffer state to InternalWriteTo below, which does
          // the actual encoding.
          output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          // Each tag is the field number shifted left three bits, plus the wire type; here 8 means
          // field 1 with wire type 0 (varint). A zero value is skipped, so a reader sees a missing
          // field and gets 0 back.
          if (Place != 0) {
            output.WriteRawTag(8);
            output.WriteUInt32(Place);
          }
          if (Status != global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceStatus.PIGGY_PLACE_STATUS_UNSPECIFIED) {
            output.WriteRawTag(16);
            output.WriteEnum((int) Status);
          }
          if (StarsCount != 0) {
            output.WriteRawTag(24);
            output.WriteUInt32(StarsCount);
          }
          if (Bet != 0L) {
            output.WriteRawTag(32);
            output.WriteInt64(Bet);
          }
          if (Event.Length != 0) {
            // 42 is field 5 shifted left three bits (40) plus wire type 2, which marks a
            // length-prefixed UTF-8 string.
            output.WriteRawTag(42);
            output.WriteString(Event);
          }
          if (Win != 0L) {
            output.WriteRawTag(48);
            output.WriteInt64(Win);
          }
          if (BonusWin != 0L) {
            output.WriteRawTag(56);
            output.WriteInt64(BonusWin);
          }
          if (BonusMultiplier != 0L) {
            output.WriteRawTag(64);
            output.WriteInt64(BonusMultiplier);
          }
          if (TotalWin != 0L) {
            output.WriteRawTag(72);
            output.WriteInt64(TotalWin);
          }
          if (EnergyPercent != 0) {
            output.WriteRawTag(80);
            output.WriteUInt32(EnergyPercent);
          }
          // Writes one tag-90 record for each map entry; an empty map writes nothing.
          starsCountPerBet_.WriteTo(ref output, _map_starsCountPerBet_codec);
          if (_unknownFields != null) {
            // Unknown fields go last, after all known ones, so the bytes this class could not read
            // are sent on unchanged.
            _unknownFields.WriteTo(ref output);
          }
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          // Must add up exactly what InternalWriteTo emits; any field added to one method has to
          // be added to the other.
          int size = 0;
          if (Place != 0) {
            // The leading 1 counts the tag byte, since every tag here is below 128 and fits in one
            // varint byte. For example, Place = 300 needs a 2-byte varint, giving 3 bytes.
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Place);
          }
          if (Status != global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceStatus.PIGGY_PLACE_STATUS_UNSPECIFIED) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
          }
          if (StarsCount != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(StarsCount);
          }
          if (Bet != 0L) {
            // Negative int64 values are sign-extended to 64 bits before varint encoding, so Bet =
            // -1 costs 1 + 10 = 11 bytes.
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(Bet);
          }
          if (Event.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Event);
          }
          if (Win != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(Win);
          }
          if (BonusWin != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(BonusWin);
          }
          if (BonusMultiplier != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(BonusMultiplier);
          }
          if (TotalWin != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalWin);
          }
          if (EnergyPercent != 0) {
            size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EnergyPercent);
          }
          // Covers each entry's tag, length prefix, key and value together.
          size += starsCountPerBet_.CalculateSize(_map_starsCountPerBet_codec);
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(PPiggyPlaceResponse other) {
          // A null source is treated as an empty message, so the call does nothing.
          if (other == null) {
            return;
          }
          // Only non-default values overwrite. Merging a message whose Place is 0 keeps the
          // current Place, so a merge can never reset a field to zero.
          if (other.Place != 0) {
            Place = other.Place;
          }
          if (other.Status != global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceStatus.PIGGY_PLACE_STATUS_UNSPECIFIED) {
            Status = other.Status;
          }
          if (other.StarsCount != 0) {
            StarsCount = other.StarsCount;
          }
          if (other.Bet != 0L) {
            Bet = other.Bet;
          }
          if (other.Event.Length != 0) {
            Event = other.Event;
          }
          if (other.Win != 0L) {
            Win = other.Win;
          }
          if (other.BonusWin != 0L) {
            BonusWin = other.BonusWin;
          }
          if (other.BonusMultiplier != 0L) {
            BonusMultiplier = other.BonusMultiplier;
          }
          if (other.TotalWin != 0L) {
            TotalWin = other.TotalWin;
          }
          if (other.EnergyPercent != 0) {
            EnergyPercent = other.EnergyPercent;
          }
          // MapField.Add with a dictionary adds each pair and throws ArgumentException if a key is
          // already present in this map.
          starsCountPerBet_.Add(other.starsCountPerBet_);
          // Combines both unknown-field sets; the result stays null only when both are null.
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          // ReadRawMessage drives InternalMergeFrom below over the stream's buffer.
          input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          // ReadTag returns 0 at the end of the input, which ends the loop. Fields already set
          // keep their values, so this method merges into the instance rather than replacing it.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Any tag not listed below, including a known field number sent with a different
                // wire type, is stored rather than dropped and is written again later.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                Place = input.ReadUInt32();
                break;
              }
              case 16: {
                // The cast accepts any integer, so a status number that the enum does not name is
                // kept as that raw number.
                Status = (global::SolreTec.Internal.Proto.GalleNo.PPiggyPlaceStatus) input.ReadEnum();
                break;
              }
              case 24: {
                StarsCount = input.ReadUInt32();
                break;
              }
              case 32: {
                Bet = input.ReadInt64();
                break;
              }
              case 42: {
                Event = input.ReadString();
                break;
              }
              case 48: {
                Win = input.ReadInt64();
                break;
              }
              case 56: {
                BonusWin = input.ReadInt64();
                break;
              }
              case 64: {
                BonusMultiplier = input.ReadInt64();
                break;
              }
              case 72: {
                TotalWin = input.ReadInt64();
                break;
              }
              case 80: {
                EnergyPercent = input.ReadUInt32();
                break;
              }
              case 90: {
                // Reads one length-delimited entry and stores it by key; if the same key appears
                // again later in the input, the later value replaces the earlier one.
                starsCountPerBet_.AddEntriesFrom(ref input, _map_starsCountPerBet_codec);
                break;
              }
            }
          }
        }
    }

    /// <summary>
    /// Message with one string field and two int64 fields, numbered 1 to 3, handled in the same way
    /// as the class above.
    /// </summary>
    public sealed class PPiggyBankState : pb::IMessage<PPiggyBankState>, pb::IBufferMessage
    {
        /// <summary>
        /// Builds a fresh empty instance for each parse, as the parser above does.
        /// </summary>
        static readonly pb::MessageParser<PPiggyBankState> _parser = new pb::MessageParser<PPiggyBankState>(() => new PPiggyBankState());
        private pb::UnknownFieldSet _unknownFields;
    
        public const int IdFieldNumber = 1;
        /// <summary>
        /// Defaults to an empty string and rejects null in the setter, so Id.Length is always safe
        /// to read.
        /// </summary>
        private string id_ = "";
    
        public const int AccumulateFieldNumber = 2;
        private long accumulate_;
    
        public const int BorderFieldNumber = 3;
        private long border_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<PPiggyBankState> Parser { get { return _parser; } }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Entry 7 in the same descriptor list; it must match this message's position there.
          get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModulePiggyReflection.Descriptor.MessageTypes[7]; }
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PPiggyBankState() {
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PPiggyBankState(PPiggyBankState other) : this() {
          // No collections here, so only the unknown fields need a deep clone.
          id_ = other.id_;
          accumulate_ = other.accumulate_;
          border_ = other.border_;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PPiggyBankState Clone() {
          return new PPiggyBankState(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Id {
          get { return id_; }
          set {
            // A null value throws ArgumentNullException instead of clearing the field.
            id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long Accumulate {
          get { return accumulate_; }
          set {
            accumulate_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long Border {
          get { return border_; }
          set {
            border_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as PPiggyBankState);
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(PPiggyBankState other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // String comparison is ordinal by value, so distinct string instances with the same text
          // count as equal.
          if (Id != other.Id) return false;
          if (Accumulate != other.Accumulate) return false;
          if (Border != other.Border) return false;
          return Equals(_unknownFields, other._unknownFields);
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          // An empty Id is left out, just as it is left out of the wire data.
          if (Id.Length != 0) hash ^= Id.GetHashCode();
          if (Accumulate != 0L) hash ^= Accumulate.GetHashCode();
          if (Border != 0L) hash ^= Border.GetHashCode();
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
          if (Id.Length != 0) {
            // 10 is field 1 shifted left three bits (8) plus wire type 2, marking a
            // length-prefixed string.
            output.WriteRawTag(10);
            output.WriteString(Id);
          }
          if (Accumulate != 0L) {
            output.WriteRawTag(16);
            output.WriteInt64(Accumulate);
          }
          if (Border != 0L) {
            // 24 is field 3 with wire type 0. A zero Border is not written, and a reader gives
            // back 0 for it.
            output.WriteRawTag(24);
            output.WriteInt64(Border);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          // The string size includes its length prefix, so Id = "abc" adds 1 + 1 + 3 = 5 bytes.
          if (Id.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
          }
          if (Accumulate != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(Accumulate);
          }
          if (Border != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(Border);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }
    
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(PPiggyBankState other) {
          if (other == null) {
            return;
          }
          // An empty Id, or a zero Accumulate or Border, in the source leaves the current value in
          // place.
          if (other.Id.Length != 0) {
            Id = other.Id;
          }
          if (other.Accumulate != 0L) {
            Accumulate = other.Accumulate;
          }
          if (other.Border != 0L) {
            Border = other.Border;
          }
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
          // Reads until ReadTag returns 0. Tags 10, 16 and 24 fill the three fields, and any other
          // tag goes to _unknownFields.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                // ReadString decodes a length-prefixed UTF-8 string, and a repeated tag 10
                // overwrites the earlier Id.
                Id = input.ReadString();
                break;
              }
              case 16: {
                Accumulate = input.ReadInt64();
                break;
              }
              case 24: {
                Border = input.ReadInt64();
                break;
              }
            }
          }
        }
    }
}
