/*
 * Defines two message classes, PJackpotConfigurations and PCashdeskPayoutInfo, that hold their
 * fields in memory and convert them to and from the protobuf binary wire format through
 * Google.Protobuf. An instance is filled through its properties or a parser. WriteTo passes it to
 * InternalWriteTo for serializing, and MergeFrom(CodedInputStream) passes it to InternalMergeFrom
 * for reading. CalculateSize has to count exactly the bytes InternalWriteTo emits, so both walk
 * the fields in the same order and skip the same default values. Tags the parser does not
 * recognise are kept in _unknownFields, which is written back after the known fields, so unknown
 * data survives a read and write round trip.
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
  /// Message with five repeated lists of nested configuration messages and three string keys. Lists
  /// are appended to on parse and merge, while keys are replaced.
  /// </summary>
  public sealed class PJackpotConfigurations : pb::IMessage<PJackpotConfigurations>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory yields a fresh empty instance for each parse, so parsed messages
    /// never share state.
    /// </summary>
    private static readonly pb::MessageParser<PJackpotConfigurations> _parser = new pb::MessageParser<PJackpotConfigurations>(() => new PJackpotConfigurations());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PJackpotConfigurations> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 6 in the message types of GalleNoCommonReflection.Descriptor. This index is what
      // ties this class to its schema entry for reflection and JSON formatting.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoCommonReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Tag 10 is field 1 shifted left three bits, ORed with wire type 2 (length-delimited), so each
    /// list element is written as its own tagged, length-prefixed submessage.
    /// </summary>
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration> _repeated_localJackpots_codec
        = pb::FieldCodec.ForMessage(10, global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration.Parser);
    /// <summary>
    /// Readonly with a getter only, so callers change the list in place rather than replace it. The
    /// copy constructor is the one place that reassigns it.
    /// </summary>
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration> localJackpots_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration>();
    public const int LocalJackpotsFieldNumber = 1;
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration> _repeated_globalJackpots_codec
        = pb::FieldCodec.ForMessage(18, global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration.Parser);
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration> globalJackpots_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration>();
    public const int GlobalJackpotsFieldNumber = 2;
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration> _repeated_communityJackpots_codec
        = pb::FieldCodec.ForMessage(26, global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration.Parser);
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration> communityJackpots_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration>();
    public const int CommunityJackpotsFieldNumber = 3;
    /// <summary>
    /// Strings start as empty rather than null, so the Length checks used in hashing, writing and
    /// sizing never meet null.
    /// </summary>
    private string localJpKey_ = "";
    public const int LocalJpKeyFieldNumber = 10;
    private string globalJpKey_ = "";
    public const int GlobalJpKeyFieldNumber = 11;
    private string communityJpKey_ = "";
    public const int CommunityJpKeyFieldNumber = 12;
    /// <summary>
    /// Tag 162 is (20 &lt;&lt; 3) | 2. At 128 or more it takes two varint bytes on the wire, which
    /// the codec counts when sizing.
    /// </summary>
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PTemplateJackpotConfiguration> _repeated_templateJackpots_codec
        = pb::FieldCodec.ForMessage(162, global::SolreTec.Internal.Proto.GalleNo.PTemplateJackpotConfiguration.Parser);
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PTemplateJackpotConfiguration> templateJackpots_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PTemplateJackpotConfiguration>();
    public const int TemplateJackpotsFieldNumber = 20;
    private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.PTemplateJackpotConfiguration> _repeated_templateCommunityJackpots_codec
        = pb::FieldCodec.ForMessage(170, global::SolreTec.Internal.Proto.GalleNo.PTemplateJackpotConfiguration.Parser);
    private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PTemplateJackpotConfiguration> templateCommunityJackpots_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PTemplateJackpotConfiguration>();
    public const int TemplateCommunityJackpotsFieldNumber = 21;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PJackpotConfigurations() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PJackpotConfigurations(PJackpotConfigurations other) : this() {
      // Lists are cloned rather than shared, so later Add or Remove on the copy does not show up
      // in the original.
      localJackpots_ = other.localJackpots_.Clone();
      globalJackpots_ = other.globalJackpots_.Clone();
      communityJackpots_ = other.communityJackpots_.Clone();
      // Strings are immutable, so assigning the same reference is enough to keep the copy
      // independent.
      localJpKey_ = other.localJpKey_;
      globalJpKey_ = other.globalJpKey_;
      communityJpKey_ = other.communityJpKey_;
      templateJackpots_ = other.templateJackpots_.Clone();
      templateCommunityJackpots_ = other.templateCommunityJackpots_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PJackpotConfigurations Clone() {
      return new PJackpotConfigurations(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration> LocalJackpots {
      // Returns the live list, so anything added here is serialized by the next WriteTo.
      get { return localJackpots_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration> GlobalJackpots {
      get { return globalJackpots_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PJackpotConfiguration> CommunityJackpots {
      get { return communityJackpots_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LocalJpKey {
      get { return localJpKey_; }
      set {
        // Null is rejected with an exception, which keeps the never-null rule the Length checks
        // depend on. Use an empty string to mean unset.
        localJpKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string GlobalJpKey {
      get { return globalJpKey_; }
      set {
        globalJpKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string CommunityJpKey {
      get { return communityJpKey_; }
      set {
        communityJpKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PTemplateJackpotConfiguration> TemplateJackpots {
      get { return templateJackpots_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.PTemplateJackpotConfiguration> TemplateCommunityJackpots {
      get { return templateCommunityJackpots_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast turns any other type into null, which the typed Equals then reports as
      // unequal.
      return Equals(other as PJackpotConfigurations);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PJackpotConfigurations other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List comparison goes element by element and in order, so the same entries in a different
      // order make the messages unequal.
      if(!localJackpots_.Equals(other.localJackpots_)) return false;
      if(!globalJackpots_.Equals(other.globalJackpots_)) return false;
      if(!communityJackpots_.Equals(other.communityJackpots_)) return false;
      if (LocalJpKey != other.LocalJpKey) return false;
      if (GlobalJpKey != other.GlobalJpKey) return false;
      if (CommunityJpKey != other.CommunityJpKey) return false;
      if(!templateJackpots_.Equals(other.templateJackpots_)) return false;
      if(!templateCommunityJackpots_.Equals(other.templateCommunityJackpots_)) return false;
      // Unknown fields take part in equality, so two messages with the same known fields but
      // different unparsed data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Empty keys are skipped so that an unset key adds nothing. Equal messages still hash alike,
      // because equality compares those same values.
      int hash = 1;
      hash ^= localJackpots_.GetHashCode();
      hash ^= globalJackpots_.GetHashCode();
      hash ^= communityJackpots_.GetHashCode();
      if (LocalJpKey.Length != 0) hash ^= LocalJpKey.GetHashCode();
      if (GlobalJpKey.Length != 0) hash ^= GlobalJpKey.GetHashCode();
      if (CommunityJpKey.Length != 0) hash ^= CommunityJpKey.GetHashCode();
      hash ^= templateJackpots_.GetHashCode();
      hash ^= templateCommunityJackpots_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Yields a JSON-style text meant for logging and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Goes through the buffer-based path, which ends in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, and InternalMergeFrom accepts the same
      // tags in any order.
      localJackpots_.WriteTo(ref output, _repeated_localJackpots_codec);
      globalJackpots_.WriteTo(ref output, _repeated_globalJackpots_codec);
      communityJackpots_.WriteTo(ref output, _repeated_communityJackpots_codec);
      // In proto3 an empty string is the default and is left off the wire, so an empty key and an
      // absent key read back the same.
      if (LocalJpKey.Length != 0) {
        // 82 is (10 << 3) | 2, field 10 with length-delimited wire type. It fits in one byte.
        output.WriteRawTag(82);
        output.WriteString(LocalJpKey);
      }
      if (GlobalJpKey.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(GlobalJpKey);
      }
      if (CommunityJpKey.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(CommunityJpKey);
      }
      templateJackpots_.WriteTo(ref output, _repeated_templateJackpots_codec);
      templateCommunityJackpots_.WriteTo(ref output, _repeated_templateCommunityJackpots_codec);
      // Unknown fields are written last, after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must match InternalWriteTo byte for byte, because callers use it to size buffers and
      // length prefixes.
      int size = 0;
      size += localJackpots_.CalculateSize(_repeated_localJackpots_codec);
      size += globalJackpots_.CalculateSize(_repeated_globalJackpots_codec);
      size += communityJackpots_.CalculateSize(_repeated_communityJackpots_codec);
      if (LocalJpKey.Length != 0) {
        // The 1 counts the one-byte tag 82. ComputeStringSize counts the length prefix plus the
        // UTF-8 bytes, so "abc" adds 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LocalJpKey);
      }
      if (GlobalJpKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GlobalJpKey);
      }
      if (CommunityJpKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CommunityJpKey);
      }
      // The codec's tag is 162, so each template entry is charged two tag bytes plus its length
      // prefix and body.
      size += templateJackpots_.CalculateSize(_repeated_templateJackpots_codec);
      size += templateCommunityJackpots_.CalculateSize(_repeated_templateCommunityJackpots_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PJackpotConfigurations other) {
      // Merging null changes nothing.
      if (other == null) {
        return;
      }
      // Repeated fields are concatenated, so merging a message into itself or merging twice
      // duplicates entries.
      localJackpots_.Add(other.localJackpots_);
      globalJackpots_.Add(other.globalJackpots_);
      communityJackpots_.Add(other.communityJackpots_);
      // A key is taken from the other message only if it is non-empty. A merge can therefore set a
      // key but never clear it.
      if (other.LocalJpKey.Length != 0) {
        LocalJpKey = other.LocalJpKey;
      }
      if (other.GlobalJpKey.Length != 0) {
        GlobalJpKey = other.GlobalJpKey;
      }
      if (other.CommunityJpKey.Length != 0) {
        CommunityJpKey = other.CommunityJpKey;
      }
      templateJackpots_.Add(other.templateJackpots_);
      templateCommunityJackpots_.Add(other.templateCommunityJackpots_);
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through the buffer-based path into InternalMergeFrom, adding to what this instance
      // already holds instead of resetting it first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current submessage limit, which ends
      // the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags are read and stored rather than dropped, so they can be written
            // out again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 adds one parsed submessage to the list.
            localJackpots_.AddEntriesFrom(ref input, _repeated_localJackpots_codec);
            break;
          }
          case 18: {
            globalJackpots_.AddEntriesFrom(ref input, _repeated_globalJackpots_codec);
            break;
          }
          case 26: {
            communityJackpots_.AddEntriesFrom(ref input, _repeated_communityJackpots_codec);
            break;
          }
          case 82: {
            // A key that appears more than once keeps the last value read, matching proto3 rules
            // for scalar fields.
            LocalJpKey = input.ReadString();
            break;
          }
          case 90: {
            GlobalJpKey = input.ReadString();
            break;
          }
          case 98: {
            CommunityJpKey = input.ReadString();
            break;
          }
          case 162: {
            // Tag 162 is read as a two-byte varint by ReadTag and then matched here like any other
            // tag.
            templateJackpots_.AddEntriesFrom(ref input, _repeated_templateJackpots_codec);
            break;
          }
          case 170: {
            templateCommunityJackpots_.AddEntriesFrom(ref input, _repeated_templateCommunityJackpots_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Message describing one payout: an identifier string, a list of int32 bet ids, three int64
  /// values and one flag, all with proto3 zero defaults.
  /// </summary>
  public sealed class PCashdeskPayoutInfo : pb::IMessage<PCashdeskPayoutInfo>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PCashdeskPayoutInfo> _parser = new pb::MessageParser<PCashdeskPayoutInfo>(() => new PCashdeskPayoutInfo());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PCashdeskPayoutInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 7 in the same descriptor's message types, right after the configurations message.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoCommonReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    private string payoutId_ = "";
    public const int PayoutIdFieldNumber = 1;
    /// <summary>
    /// Tag 18 is (2 &lt;&lt; 3) | 2, so the ids are written packed: one tag, one byte-length
    /// prefix, then every value as a varint.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_betIds_codec
        = pb::FieldCodec.ForInt32(18);
    private readonly pbc::RepeatedField<int> betIds_ = new pbc::RepeatedField<int>();
    public const int BetIdsFieldNumber = 2;
    /// <summary>
    /// In proto3 zero is the default, so a zero Amount is neither written nor sent and reads back
    /// as zero.
    /// </summary>
    private long amount_;
    public const int AmountFieldNumber = 3;
    private long remainingWin_;
    public const int RemainingWinFieldNumber = 4;
    /// <summary>
    /// False is the default and is never written, so only true reaches the wire.
    /// </summary>
    private bool receiptFullyPaid_;
    public const int ReceiptFullyPaidFieldNumber = 5;
    private long timestamp_;
    public const int TimestampFieldNumber = 6;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PCashdeskPayoutInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PCashdeskPayoutInfo(PCashdeskPayoutInfo other) : this() {
      payoutId_ = other.payoutId_;
      // The id list is cloned so the copy and the original can change their lists independently.
      betIds_ = other.betIds_.Clone();
      amount_ = other.amount_;
      remainingWin_ = other.remainingWin_;
      receiptFullyPaid_ = other.receiptFullyPaid_;
      timestamp_ = other.timestamp_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PCashdeskPayoutInfo Clone() {
      return new PCashdeskPayoutInfo(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PayoutId {
      get { return payoutId_; }
      set {
        payoutId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<int> BetIds {
      // Getter-only live list. Callers add ids to it directly.
      get { return betIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Amount {
      get { return amount_; }
      set {
        // Any long value is accepted, negatives included. A negative int64 takes ten varint bytes
        // on the wire.
        amount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long RemainingWin {
      get { return remainingWin_; }
      set {
        remainingWin_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ReceiptFullyPaid {
      get { return receiptFullyPaid_; }
      set {
        receiptFullyPaid_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PCashdeskPayoutInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PCashdeskPayoutInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalars are compared by value and the id list by order, so [1,2] and [2,1] make the
      // messages unequal.
      if (PayoutId != other.PayoutId) return false;
      if(!betIds_.Equals(other.betIds_)) return false;
      if (Amount != other.Amount) return false;
      if (RemainingWin != other.RemainingWin) return false;
      if (ReceiptFullyPaid != other.ReceiptFullyPaid) return false;
      if (Timestamp != other.Timestamp) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (PayoutId.Length != 0) hash ^= PayoutId.GetHashCode();
      hash ^= betIds_.GetHashCode();
      // Zero values are left out of the hash, in the same way writing leaves them out of the
      // output.
      if (Amount != 0L) hash ^= Amount.GetHashCode();
      if (RemainingWin != 0L) hash ^= RemainingWin.GetHashCode();
      if (ReceiptFullyPaid != false) hash ^= ReceiptFullyPaid.GetHashCode();
      if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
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
      if (PayoutId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(PayoutId);
      }
      // Written as one packed block under tag 18. For [1,2] that is tag, length 2, then bytes 1
      // and 2, four bytes in all, and an empty list writes nothing.
      betIds_.WriteTo(ref output, _repeated_betIds_codec);
      if (Amount != 0L) {
        // 24 is (3 << 3) | 0, field 3 with varint wire type.
        output.WriteRawTag(24);
        output.WriteInt64(Amount);
      }
      if (RemainingWin != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(RemainingWin);
      }
      // The flag is written only when true, as tag 40 followed by a one-byte varint 1.
      if (ReceiptFullyPaid != false) {
        output.WriteRawTag(40);
        output.WriteBool(ReceiptFullyPaid);
      }
      if (Timestamp != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(Timestamp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (PayoutId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PayoutId);
      }
      // Sizes the whole packed block, tag and length prefix included, and gives 0 for an empty
      // list.
      size += betIds_.CalculateSize(_repeated_betIds_codec);
      if (Amount != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Amount);
      }
      if (RemainingWin != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(RemainingWin);
      }
      if (ReceiptFullyPaid != false) {
        // One byte for tag 40 plus one byte for the encoded true.
        size += 1 + 1;
      }
      if (Timestamp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PCashdeskPayoutInfo other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      if (other.PayoutId.Length != 0) {
        PayoutId = other.PayoutId;
      }
      // Ids from the other message are appended after the existing ones, so repeated merges repeat
      // ids.
      betIds_.Add(other.betIds_);
      // A zero Amount in the other message counts as unset and cannot overwrite a non-zero value
      // here, and the same holds for the fields below.
      if (other.Amount != 0L) {
        Amount = other.Amount;
      }
      if (other.RemainingWin != 0L) {
        RemainingWin = other.RemainingWin;
      }
      if (other.ReceiptFullyPaid != false) {
        ReceiptFullyPaid = other.ReceiptFullyPaid;
      }
      if (other.Timestamp != 0L) {
        Timestamp = other.Timestamp;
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
      // Reads tag by tag until ReadTag gives 0. Known fields may arrive in any order and may
      // repeat.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unmatched tags, such as fields from a newer schema, go into _unknownFields rather
            // than causing a failure.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            PayoutId = input.ReadString();
            break;
          }
          // 18 is the packed form of field 2 (wire type 2) and 16 is the unpacked form (wire type
          // 0, one varint per tag). Both are accepted, so either encoding parses into the same
          // list.
          case 18:
          case 16: {
            betIds_.AddEntriesFrom(ref input, _repeated_betIds_codec);
            break;
          }
          case 24: {
            // A repeated tag 24 overwrites the earlier value, so the last one read wins.
            Amount = input.ReadInt64();
            break;
          }
          case 32: {
            RemainingWin = input.ReadInt64();
            break;
          }
          case 40: {
            // Any non-zero varint reads as true.
            ReceiptFullyPaid = input.ReadBool();
            break;
          }
          case 48: {
            Timestamp = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
#endregion
}
#endregion Designer generated code
