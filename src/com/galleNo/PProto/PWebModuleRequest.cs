/*
 * Holds one web-module request with strings, unsigned and signed integers, two flags, three
 * repeated lists and a client-type enum, and converts it to and from the protocol buffers binary
 * format. Parsing goes through Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, which
 * reads tags until the input ends and sends each known tag to its property or list. Writing goes
 * through WriteTo into InternalWriteTo, which emits each non-default field in field-number order
 * and then any unknown fields. CalculateSize must follow exactly the same conditions as
 * InternalWriteTo so that sizes and length prefixes match the bytes written.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {
  public sealed class PWebModuleRequest : pb::IMessage<PWebModuleRequest>
      , pb::IBufferMessage {
    /// <summary>
    /// Stays null until InternalMergeFrom meets a tag it has no case for; those fields are kept
    /// here and written back after the known fields, so unrecognized data survives a read and write
    /// round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    #region Fields
    /// <summary>Field number for the "trx" field.</summary>
    public const int TrxFieldNumber = 1;

    /// <summary>Field number for the "token" field.</summary>
    public const int TokenFieldNumber = 2;

    /// <summary>Field number for the "session" field.</summary>
    public const int SessionFieldNumber = 3;

    /// <summary>Field number for the "game" field.</summary>
    public const int GameFieldNumber = 4;

    /// <summary>Field number for the "dkf" field.</summary>
    public const int DkfFieldNumber = 5;
    private uint dkf_;

    /// <summary>Field number for the "bet" field.</summary>
    public const int BetFieldNumber = 6;
    private ulong bet_;

    /// <summary>Field number for the "line" field.</summary>
    public const int LineFieldNumber = 7;
    private uint line_;

    /// <summary>Field number for the "full" field.</summary>
    public const int FullFieldNumber = 8;
    private bool full_;

    /// <summary>Field number for the "method" field.</summary>
    public const int MethodFieldNumber = 9;

    /// <summary>Field number for the "currency" field.</summary>
    public const int CurrencyFieldNumber = 10;

    /// <summary>Field number for the "place" field.</summary>
    public const int PlaceFieldNumber = 11;
    private uint place_;

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 12;
    private uint count_;

    /// <summary>Field number for the "is_multi_place" field.</summary>
    public const int IsMultiPlaceFieldNumber = 13;
    private bool isMultiPlace_;

    /// <summary>Field number for the "auto_take_kf" field.</summary>
    public const int AutoTakeKfFieldNumber = 14;
    private long autoTakeKf_;

    /// <summary>Field number for the "place_count" field.</summary>
    public const int PlaceCountFieldNumber = 15;
    private uint placeCount_;

    /// <summary>Field number for the "symbols" field.</summary>
    public const int SymbolsFieldNumber = 16;

    /// <summary>Field number for the "targets" field.</summary>
    public const int TargetsFieldNumber = 30;

    /// <summary>Field number for the "bet_id" field.</summary>
    public const int BetIdFieldNumber = 31;

    /// <summary>Field number for the "bet_info" field.</summary>
    public const int BetInfoFieldNumber = 32;

    /// <summary>Field number for the "client_type" field.</summary>
    public const int ClientTypeFieldNumber = 33;
    /// <summary>
    /// Web is this field's default, so it is the value that is left off the wire, skipped in
    /// hashing and not copied by MergeFrom.
    /// </summary>
    private PClientType clientType_ = PClientType.Web;
    #endregion

    #region Constructors
    public PWebModuleRequest() {
    }

    /// <summary>
    /// Strings are immutable and scalars are values, so plain assignment is enough for them; the
    /// three lists and the unknown-field set are cloned so that adding to the copy's lists does not
    /// change the source.
    /// </summary>
    public PWebModuleRequest(PWebModuleRequest other) : this() {
      trx_ = other.trx_;
      token_ = other.token_;
      session_ = other.session_;
      game_ = other.game_;
      dkf_ = other.dkf_;
      bet_ = other.bet_;
      line_ = other.line_;
      full_ = other.full_;
      method_ = other.method_;
      currency_ = other.currency_;
      place_ = other.place_;
      count_ = other.count_;
      isMultiPlace_ = other.isMultiPlace_;
      autoTakeKf_ = other.autoTakeKf_;
      placeCount_ = other.placeCount_;
      symbols_ = other.symbols_.Clone();
      targets_ = other.targets_.Clone();
      betId_ = other.betId_;
      betInfo_ = other.betInfo_.Clone();
      clientType_ = other.clientType_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns an independent copy built by the copy constructor.
    /// </summary>
    public PWebModuleRequest Clone() {
      return new PWebModuleRequest(this);
    }
    #endregion

    #region Properties
    public uint Dkf {
      get { return dkf_; }
      set {
        dkf_ = value;
      }
    }

    public ulong Bet {
      get { return bet_; }
      set {
        bet_ = value;
      }
    }

    public uint Line {
      get { return line_; }
      set {
        line_ = value;
      }
    }

    public bool Full {
      get { return full_; }
      set {
        full_ = value;
      }
    }

    public uint Place {
      get { return place_; }
      set {
        place_ = value;
      }
    }

    public uint Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    public bool IsMultiPlace {
      get { return isMultiPlace_; }
      set {
        isMultiPlace_ = value;
      }
    }

    /// <summary>
    /// A signed value written with WriteInt64, so a negative number such as -1 still costs ten
    /// varint bytes on the wire.
    /// </summary>
    public long AutoTakeKf {
      get { return autoTakeKf_; }
      set {
        autoTakeKf_ = value;
      }
    }

    public uint PlaceCount {
      get { return placeCount_; }
      set {
        placeCount_ = value;
      }
    }

    /// <summary>
    /// The list is read-only as a reference; callers change its contents in place, and MergeFrom
    /// and parsing append to it instead of replacing it.
    /// </summary>
    public pbc::RepeatedField<int> Symbols {
      get { return symbols_; }
    }

    public pbc::RepeatedField<long> Targets {
      get { return targets_; }
    }

    /// <summary>
    /// Each element is a nested BetInfo message stored under field 32.
    /// </summary>
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.BetInfo> BetInfo {
      get { return betInfo_; }
    }

    public global::SolreTec.Internal.Proto.GalleNo.PClientType ClientType {
      get { return clientType_; }
      set {
        clientType_ = value;
      }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Any object that is not a PWebModuleRequest, including null, becomes null through the cast
    /// and compares unequal.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as PWebModuleRequest);
    }

    public bool Equals(PWebModuleRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String fields are compared by value with the == operator, so two instances built
      // separately with the same text are equal.
      if (Trx != other.Trx) return false;
      if (Token != other.Token) return false;
      if (Session != other.Session) return false;
      if (Game != other.Game) return false;
      if (Dkf != other.Dkf) return false;
      if (Bet != other.Bet) return false;
      if (Line != other.Line) return false;
      if (Full != other.Full) return false;
      if (Method != other.Method) return false;
      if (Currency != other.Currency) return false;
      if (Place != other.Place) return false;
      if (Count != other.Count) return false;
      if (IsMultiPlace != other.IsMultiPlace) return false;
      if (AutoTakeKf != other.AutoTakeKf) return false;
      if (PlaceCount != other.PlaceCount) return false;
      // RepeatedField equality compares counts and then elements in order, so the same values in
      // another order are unequal.
      if(!symbols_.Equals(other.symbols_)) return false;
      if(!targets_.Equals(other.targets_)) return false;
      if (BetId != other.BetId) return false;
      if(!betInfo_.Equals(other.betInfo_)) return false;
      if (ClientType != other.ClientType) return false;
      // The static object.Equals treats two null unknown-field sets as equal and otherwise defers
      // to the set's own comparison.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Fields with default values are left out of the hash; because Equals requires every field to
    /// match, equal instances still hash the same.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (Trx.Length != 0) hash ^= Trx.GetHashCode();
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (Session.Length != 0) hash ^= Session.GetHashCode();
      if (Game.Length != 0) hash ^= Game.GetHashCode();
      if (Dkf != 0) hash ^= Dkf.GetHashCode();
      if (Bet != 0UL) hash ^= Bet.GetHashCode();
      if (Line != 0) hash ^= Line.GetHashCode();
      if (Full != false) hash ^= Full.GetHashCode();
      if (Method.Length != 0) hash ^= Method.GetHashCode();
      if (Currency.Length != 0) hash ^= Currency.GetHashCode();
      if (Place != 0) hash ^= Place.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (IsMultiPlace != false) hash ^= IsMultiPlace.GetHashCode();
      if (AutoTakeKf != 0L) hash ^= AutoTakeKf.GetHashCode();
      if (PlaceCount != 0) hash ^= PlaceCount.GetHashCode();
      // The lists are mixed in even when empty, because their hash is determined by their
      // contents.
      hash ^= symbols_.GetHashCode();
      hash ^= targets_.GetHashCode();
      if (BetId.Length != 0) hash ^= BetId.GetHashCode();
      hash ^= betInfo_.GetHashCode();
      if (ClientType != global::SolreTec.Internal.Proto.GalleNo.PClientType.Web) hash ^= ClientType.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Produces JSON text for logging and debugging, not the binary wire form.
    /// </summary>
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Hands the stream to the library, which calls InternalWriteTo through the IBufferMessage
    /// interface.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Trx.Length != 0) {
        // A tag is the field number shifted left three bits ORed with the wire type; field 1 as a
        // length-delimited string gives 1 << 3 | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(Trx);
      }
      if (Token.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Token);
      }
      if (Session.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Session);
      }
      if (Game.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Game);
      }
      if (Dkf != 0) {
        // Field 5 as a varint gives 5 << 3 | 0 = 40; a zero value is skipped, so a reader sees 0
        // both for an unset field and for one explicitly set to 0.
        output.WriteRawTag(40);
        output.WriteUInt32(Dkf);
      }
      if (Bet != 0UL) {
        output.WriteRawTag(48);
        output.WriteUInt64(Bet);
      }
      if (Line != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(Line);
      }
      if (Full != false) {
        output.WriteRawTag(64);
        output.WriteBool(Full);
      }
      if (Method.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Method);
      }
      if (Currency.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(Currency);
      }
      if (Place != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(Place);
      }
      if (Count != 0) {
        output.WriteRawTag(96);
        output.WriteUInt32(Count);
      }
      if (IsMultiPlace != false) {
        output.WriteRawTag(104);
        output.WriteBool(IsMultiPlace);
      }
      if (AutoTakeKf != 0L) {
        output.WriteRawTag(112);
        output.WriteInt64(AutoTakeKf);
      }
      if (PlaceCount != 0) {
        output.WriteRawTag(120);
        output.WriteUInt32(PlaceCount);
      }
      // The codec tag 130 uses wire type 2, so the symbols are written packed in one
      // length-delimited block; an empty list writes nothing.
      symbols_.WriteTo(ref output, _repeated_symbols_codec);
      targets_.WriteTo(ref output, _repeated_targets_codec);
      if (BetId.Length != 0) {
        // Field 31 with wire type 2 gives tag 250, which needs two varint bytes, 250 and 1,
        // because it is at least 128.
        output.WriteRawTag(250, 1);
        output.WriteString(BetId);
      }
      betInfo_.WriteTo(ref output, _repeated_betInfo_codec);
      if (ClientType != global::SolreTec.Internal.Proto.GalleNo.PClientType.Web) {
        // Field 33 as a varint gives tag 264, written as the two bytes 136 and 2.
        output.WriteRawTag(136, 2);
        output.WriteEnum((int) ClientType);
      }
      // Unknown fields always come after the known ones, whatever their field numbers.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Each field number up to 15 has a one-byte tag and adds 1 here, while fields 31 and 33 add 2;
    /// for example a Trx of "ab" adds 1 + (1 length byte + 2) = 4.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Trx.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Trx);
      }
      if (Token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (Session.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Session);
      }
      if (Game.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Game);
      }
      if (Dkf != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Dkf);
      }
      if (Bet != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(Bet);
      }
      if (Line != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Line);
      }
      if (Full != false) {
        // A true bool takes one tag byte plus one value byte, so no size call is needed.
        size += 1 + 1;
      }
      if (Method.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Method);
      }
      if (Currency.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Currency);
      }
      if (Place != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Place);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Count);
      }
      if (IsMultiPlace != false) {
        size += 1 + 1;
      }
      if (AutoTakeKf != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(AutoTakeKf);
      }
      if (PlaceCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PlaceCount);
      }
      size += symbols_.CalculateSize(_repeated_symbols_codec);
      size += targets_.CalculateSize(_repeated_targets_codec);
      if (BetId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(BetId);
      }
      size += betInfo_.CalculateSize(_repeated_betInfo_codec);
      if (ClientType != global::SolreTec.Internal.Proto.GalleNo.PClientType.Web) {
        // The enum's int value is sized as a varint, so a negative value would take ten bytes.
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ClientType);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Scalars and strings are overwritten only when the source holds a non-default value, so with
    /// Bet = 5 here and Bet = 0 in other, Bet stays 5; lists are appended, not replaced.
    /// </summary>
    public void MergeFrom(PWebModuleRequest other) {
      if (other == null) {
        return;
      }
      if (other.Trx.Length != 0) {
        Trx = other.Trx;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.Session.Length != 0) {
        Session = other.Session;
      }
      if (other.Game.Length != 0) {
        Game = other.Game;
      }
      if (other.Dkf != 0) {
        Dkf = other.Dkf;
      }
      if (other.Bet != 0UL) {
        Bet = other.Bet;
      }
      if (other.Line != 0) {
        Line = other.Line;
      }
      if (other.Full != false) {
        Full = other.Full;
      }
      if (other.Method.Length != 0) {
        Method = other.Method;
      }
      if (other.Currency.Length != 0) {
        Currency = other.Currency;
      }
      if (other.Place != 0) {
        Place = other.Place;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.IsMultiPlace != false) {
        IsMultiPlace = other.IsMultiPlace;
      }
      if (other.AutoTakeKf != 0L) {
        AutoTakeKf = other.AutoTakeKf;
      }
      if (other.PlaceCount != 0) {
        PlaceCount = other.PlaceCount;
      }
      // Appending means that merging an instance into itself doubles each of its lists.
      symbols_.Add(other.symbols_);
      targets_.Add(other.targets_);
      if (other.BetId.Length != 0) {
        BetId = other.BetId;
      }
      betInfo_.Add(other.betInfo_);
      // A source whose ClientType is Web leaves this instance's value unchanged.
      if (other.ClientType != global::SolreTec.Internal.Proto.GalleNo.PClientType.Web) {
        ClientType = other.ClientType;
      }
      // Combines both unknown-field sets; either side may be null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// A scalar tag that appears more than once leaves the last value read, while list tags keep
    /// adding entries, which matches the merge behaviour of MergeFrom(PWebModuleRequest).
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 once the input is exhausted, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case, including a known field number sent with an unexpected wire
            // type, is stored rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Trx = input.ReadString();
            break;
          }
          case 18: {
            Token = input.ReadString();
            break;
          }
          case 26: {
            Session = input.ReadString();
            break;
          }
          case 34: {
            Game = input.ReadString();
            break;
          }
          case 40: {
            Dkf = input.ReadUInt32();
            break;
          }
          case 48: {
            Bet = input.ReadUInt64();
            break;
          }
          case 56: {
            Line = input.ReadUInt32();
            break;
          }
          case 64: {
            Full = input.ReadBool();
            break;
          }
          case 74: {
            Method = input.ReadString();
            break;
          }
          case 82: {
            Currency = input.ReadString();
            break;
          }
          case 88: {
            Place = input.ReadUInt32();
            break;
          }
          case 96: {
            Count = input.ReadUInt32();
            break;
          }
          case 104: {
            IsMultiPlace = input.ReadBool();
            break;
          }
          case 112: {
            AutoTakeKf = input.ReadInt64();
            break;
          }
          case 120: {
            PlaceCount = input.ReadUInt32();
            break;
          }
          // Field 16 can arrive packed (tag 130, wire type 2) or as single varints (tag 128); both
          // are accepted and go to the same list.
          case 130:
          case 128: {
            symbols_.AddEntriesFrom(ref input, _repeated_symbols_codec);
            break;
          }
          // Field 30 is likewise accepted both packed (242) and unpacked (240).
          case 242:
          case 240: {
            targets_.AddEntriesFrom(ref input, _repeated_targets_codec);
            break;
          }
          case 250: {
            BetId = input.ReadString();
            break;
          }
          // Each occurrence of tag 258 holds one length-delimited BetInfo, parsed with
          // BetInfo.Parser and appended.
          case 258: {
            betInfo_.AddEntriesFrom(ref input, _repeated_betInfo_codec);
            break;
          }
          case 264: {
            // The raw int is cast directly, so a number with no named PClientType member is kept
            // as that numeric value.
            ClientType = (global::SolreTec.Internal.Proto.GalleNo.PClientType) input.ReadEnum();
            break;
          }
        }
      }
    }

    /// <summary>
    /// These codecs are static and shared by every instance; their tags decide how the lists are
    /// written and how they are sized.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_symbols_codec
        = pb::FieldCodec.ForInt32(130);
    private readonly pbc::RepeatedField<int> symbols_ = new pbc::RepeatedField<int>();

    private static readonly pb::FieldCodec<long> _repeated_targets_codec
        = pb::FieldCodec.ForInt64(242);
    private readonly pbc::RepeatedField<long> targets_ = new pbc::RepeatedField<long>();

    /// <summary>
    /// Pairs tag 258 with the BetInfo parser so that each list entry is read and written as an
    /// embedded message.
    /// </summary>
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.BetInfo> _repeated_betInfo_codec
        = pb::FieldCodec.ForMessage(258, global::SolreTec.Internal.Proto.GalleNo.BetInfo.Parser);
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.BetInfo> betInfo_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.BetInfo>();
    #endregion
    /// <summary>
    /// Strings start empty rather than null, so the Length checks in hashing, sizing, writing and
    /// merging never meet null.
    /// </summary>
    private string trx_ = "";

    private string method_ = "";

    private string currency_ = "";

    private string token_ = "";

    private string session_ = "";

    private string game_ = "";

    private string betId_ = "";
    public string Trx {
      get { return trx_; }
      set {
        // Setting null throws ArgumentNullException, keeping the non-null rule on which the Length
        // checks depend.
        trx_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public string Token {
      get { return token_; }
      set {
        token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public string Session {
      get { return session_; }
      set {
        session_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public string Game {
      get { return game_; }
      set {
        game_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public string Method {
      get { return method_; }
      set {
        method_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public string Currency {
      get { return currency_; }
      set {
        currency_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public string BetId {
      get { return betId_; }
      set {
        betId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>
    /// The factory gives each parse a fresh empty instance, which InternalMergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<PWebModuleRequest> _parser = new pb::MessageParser<PWebModuleRequest>(() => new PWebModuleRequest());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PWebModuleRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // This message is the entry at index 1 in the file descriptor's list of message types.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoMainReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
  }
}
