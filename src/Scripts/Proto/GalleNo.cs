#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  /// <summary>
  /// 游戏初始化
  /// </summary>
  public sealed class PWebInfo : pb::IMessage<PWebInfo>, pb::IBufferMessage {
    /// <summary>
    /// Holds tags that the switch in InternalMergeFrom does not know, so they survive a
    /// parse-and-write round trip. This includes field 11, which has no property here. It stays
    /// null until the first such tag arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<PWebInfo> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
      // Index 8 selects this type from the message list of the file descriptor built by
      // GalleNoMainReflection, so it must match this message's position in that descriptor.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoMainReflection.Descriptor.MessageTypes[8]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #region Constructors
    public PWebInfo() {
    }

    /// <summary>
    /// Clone uses this copy constructor. The repeated fields and Formats are cloned so that editing
    /// the copy's lists does not touch the source. Strings are immutable and the other fields are
    /// value types, so plain assignment is enough for them.
    /// </summary>
    public PWebInfo(PWebInfo other) : this() {
      bets_ = other.bets_.Clone();
      enableLineChange_ = other.enableLineChange_;
      enableDkf_ = other.enableDkf_;
      creditsFormat_ = other.creditsFormat_;
      maxWinLimit_ = other.maxWinLimit_;
      // A null Formats means the field is absent, and that must be kept. A non-null empty instance
      // would write tag 50 with length 0 and would compare unequal to null in Equals.
      formats_ = other.formats_ != null ? other.formats_.Clone() : null;
      logoUrl_ = other.logoUrl_;
      bannerUrl_ = other.bannerUrl_;
      defaultBet_ = other.defaultBet_;
      skin_ = other.skin_;
      rerefer_ = other.rerefer_;
      language_ = other.language_;
      configurationName_ = other.configurationName_;
      flags_ = other.flags_.Clone();
      options_ = other.options_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    #endregion

    #region Static
    /// <summary>
    /// The factory gives the parser a fresh instance, and the input is then merged into it.
    /// </summary>
    private static readonly pb::MessageParser<PWebInfo> _parser = new pb::MessageParser<PWebInfo>(() => new PWebInfo());
    /// <summary>
    /// Tag 10 is (1 &lt;&lt; 3) | 2, wire type length-delimited, so bets are written packed: one
    /// tag, one length, then the varints.
    /// </summary>
    private static readonly pb::FieldCodec<ulong> _repeated_bets_codec
        = pb::FieldCodec.ForUInt64(10);
    private readonly pbc::RepeatedField<ulong> bets_ = new pbc::RepeatedField<ulong>();
      /// <summary>
      /// Strings start as "" and their setters reject null, so the Length checks in hashing,
      /// writing and merging never meet null.
      /// </summary>
      private string creditsFormat_ = "";
      private string logoUrl_ = "";
      private string bannerUrl_ = "";
      private string rerefer_ = "";
      private string language_ = "";
      private string configurationName_ = "";
      /// <summary>
      /// 242 is (30 &lt;&lt; 3) | 2. Because it is above 127, the varint tag takes two bytes, and
      /// the codec counts that in CalculateSize.
      /// </summary>
      private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.Flags> _repeated_flags_codec
          = pb::FieldCodec.ForMessage(242, global::SolreTec.Internal.Proto.GalleNo.Flags.Parser);
      private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.Flags> flags_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.Flags>();
      /// <summary>
      /// 250 is (31 &lt;&lt; 3) | 2, a two-byte length-delimited tag for each Options element.
      /// </summary>
      private static readonly pb::FieldCodec<global::SolreTec.Internal.Proto.GalleNo.Options> _repeated_options_codec
          = pb::FieldCodec.ForMessage(250, global::SolreTec.Internal.Proto.GalleNo.Options.Parser);
      private readonly pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.Options> options_ = new pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.Options>();
    #endregion

    #region Public Methods
    public PWebInfo Clone() {
      return new PWebInfo(this);
    }
    #endregion

    #region Properties
    /// <summary>Field number for the "bets" field.</summary>
    public const int BetsFieldNumber = 1;
    /// <summary>
    /// The getter returns the single readonly list instance. Callers change the bets through Add,
    /// Clear and similar calls rather than replacing the list.
    /// </summary>
    public pbc::RepeatedField<ulong> Bets {
      get { return bets_; }
    }

    /// <summary>Field number for the "enableLineChange" field.</summary>
    public const int EnableLineChangeFieldNumber = 2;
      private bool enableLineChange_;
      public bool EnableLineChange {
          get { return enableLineChange_; }
          set {
              enableLineChange_ = value;
          }
      }

    /// <summary>Field number for the "enableDkf" field.</summary>
    public const int EnableDkfFieldNumber = 3;
      private bool enableDkf_;
      public bool EnableDkf {
          get { return enableDkf_; }
          set {
              enableDkf_ = value;
          }
      }

    /// <summary>Field number for the "creditsFormat" field.</summary>
    public const int CreditsFormatFieldNumber = 4;
      public string CreditsFormat {
          get { return creditsFormat_; }
          set {
              // ProtoPreconditions.CheckNotNull throws for null, so assign "" to clear this field.
              // An empty string is then left out when writing.
              creditsFormat_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
      }

    /// <summary>Field number for the "maxWinLimit" field.</summary>
    public const int MaxWinLimitFieldNumber = 5;
      private ulong maxWinLimit_;
      public ulong MaxWinLimit {
          get { return maxWinLimit_; }
          set {
              maxWinLimit_ = value;
          }
      }

    /// <summary>Field number for the "formats" field.</summary>
    public const int FormatsFieldNumber = 6;
      /// <summary>
      /// This stays null after parsing unless tag 50 was read.
      /// </summary>
      private global::SolreTec.Internal.Proto.GalleNo.PFormats formats_;
      /// <summary>
      /// 货币格式
      /// </summary>
      public global::SolreTec.Internal.Proto.GalleNo.PFormats Formats {
          get { return formats_; }
          set {
              formats_ = value;
          }
      }

    /// <summary>Field number for the "logoUrl" field.</summary>
    public const int LogoUrlFieldNumber = 7;
      public string LogoUrl {
          get { return logoUrl_; }
          set {
              logoUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
      }

    /// <summary>Field number for the "bannerUrl" field.</summary>
    public const int BannerUrlFieldNumber = 8;
      /// <summary>
      /// 游戏banner图
      /// </summary>
      public string BannerUrl {
          get { return bannerUrl_; }
          set {
              bannerUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
      }

    /// <summary>Field number for the "defaultBet" field.</summary>
    public const int DefaultBetFieldNumber = 9;
      private ulong defaultBet_;
      public ulong DefaultBet {
          get { return defaultBet_; }
          set {
              defaultBet_ = value;
          }
      }

    /// <summary>Field number for the "skin" field.</summary>
    public const int SkinFieldNumber = 10;
      private uint skin_;
      public uint Skin {
          get { return skin_; }
          set {
              skin_ = value;
          }
      }

    /// <summary>Field number for the "rerefer" field.</summary>
    public const int RereferFieldNumber = 12;
      /// <summary>
      /// Field numbers jump from 10 to 12 here. Data under number 11 therefore lands in
      /// _unknownFields.
      /// </summary>
      public string Rerefer {
          get { return rerefer_; }
          set {
              rerefer_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
      }

    /// <summary>Field number for the "language" field.</summary>
    public const int LanguageFieldNumber = 13;
      public string Language {
          get { return language_; }
          set {
              language_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
      }

    /// <summary>Field number for the "configurationName" field.</summary>
    public const int ConfigurationNameFieldNumber = 14;
      public string ConfigurationName {
          get { return configurationName_; }
          set {
              configurationName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
      }

    /// <summary>Field number for the "flags" field.</summary>
    public const int FlagsFieldNumber = 30;
      /// <summary>
      /// The field numbers 30 and 31 need two-byte tags, unlike fields 1 to 14, whose tags fit in
      /// one byte.
      /// </summary>
      public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.Flags> Flags {
          get { return flags_; }
      }

    /// <summary>Field number for the "options" field.</summary>
    public const int OptionsFieldNumber = 31;
      public pbc::RepeatedField<global::SolreTec.Internal.Proto.GalleNo.Options> Options {
          get { return options_; }
      }

    #endregion

    #region Methods
    public override bool Equals(object other) {
      return Equals(other as PWebInfo);
    }

    /// <summary>
    /// Two messages are equal only if every known field matches, the repeated lists match element
    /// by element in order, and the unknown fields match. Formats is compared with object.Equals,
    /// so two nulls are equal but null and an empty PFormats are not.
    /// </summary>
    public bool Equals(PWebInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!bets_.Equals(other.bets_)) return false;
      if (EnableLineChange != other.EnableLineChange) return false;
      if (EnableDkf != other.EnableDkf) return false;
      if (CreditsFormat != other.CreditsFormat) return false;
      if (MaxWinLimit != other.MaxWinLimit) return false;
      if (!object.Equals(Formats, other.Formats)) return false;
      if (LogoUrl != other.LogoUrl) return false;
      if (BannerUrl != other.BannerUrl) return false;
      if (DefaultBet != other.DefaultBet) return false;
      if (Skin != other.Skin) return false;
      if (Rerefer != other.Rerefer) return false;
      if (Language != other.Language) return false;
      if (ConfigurationName != other.ConfigurationName) return false;
      if(!flags_.Equals(other.flags_)) return false;
      if(!options_.Equals(other.options_)) return false;
      // The static object.Equals copes with null on either side, which is the usual case when
      // neither message saw an unknown tag.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in only fields that differ from their default, following the same skip
    /// rules as writing. Messages that Equals treats as equal therefore always get equal hashes.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      hash ^= bets_.GetHashCode();
      if (EnableLineChange != false) hash ^= EnableLineChange.GetHashCode();
      if (EnableDkf != false) hash ^= EnableDkf.GetHashCode();
      if (CreditsFormat.Length != 0) hash ^= CreditsFormat.GetHashCode();
      if (MaxWinLimit != 0UL) hash ^= MaxWinLimit.GetHashCode();
      if (formats_ != null) hash ^= Formats.GetHashCode();
      if (LogoUrl.Length != 0) hash ^= LogoUrl.GetHashCode();
      if (BannerUrl.Length != 0) hash ^= BannerUrl.GetHashCode();
      if (DefaultBet != 0UL) hash ^= DefaultBet.GetHashCode();
      if (Skin != 0) hash ^= Skin.GetHashCode();
      if (Rerefer.Length != 0) hash ^= Rerefer.GetHashCode();
      if (Language.Length != 0) hash ^= Language.GetHashCode();
      if (ConfigurationName.Length != 0) hash ^= ConfigurationName.GetHashCode();
      hash ^= flags_.GetHashCode();
      hash ^= options_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      // Produces the message as JSON, which is useful for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // The library routes this call to InternalWriteTo below with a WriteContext.
      output.WriteRawMessage(this);
    }

    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // An empty list writes nothing. A non-empty one writes tag 10, the byte length, and then
      // each value as a varint.
      bets_.WriteTo(ref output, _repeated_bets_codec);
      if (EnableLineChange != false) {
        // 16 is (2 << 3) | 0, a varint tag. It is written only for true, so false is omitted and
        // reads back as false.
        output.WriteRawTag(16);
        output.WriteBool(EnableLineChange);
      }
      if (EnableDkf != false) {
        output.WriteRawTag(24);
        output.WriteBool(EnableDkf);
      }
      if (CreditsFormat.Length != 0) {
        // 34 is (4 << 3) | 2. WriteString writes the UTF-8 byte length and then the bytes.
        output.WriteRawTag(34);
        output.WriteString(CreditsFormat);
      }
      if (MaxWinLimit != 0UL) {
        output.WriteRawTag(40);
        output.WriteUInt64(MaxWinLimit);
      }
      if (formats_ != null) {
        // 50 is (6 << 3) | 2. WriteMessage writes the nested size and then its bytes, so a
        // non-null empty Formats still costs two bytes.
        output.WriteRawTag(50);
        output.WriteMessage(Formats);
      }
      if (LogoUrl.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(LogoUrl);
      }
      if (BannerUrl.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(BannerUrl);
      }
      if (DefaultBet != 0UL) {
        output.WriteRawTag(72);
        output.WriteUInt64(DefaultBet);
      }
      if (Skin != 0) {
        // 80 is (10 << 3) | 0, the varint tag for field 10.
        output.WriteRawTag(80);
        output.WriteUInt32(Skin);
      }
      if (Rerefer.Length != 0) {
        // 98 is (12 << 3) | 2.
        output.WriteRawTag(98);
        output.WriteString(Rerefer);
      }
      if (Language.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(Language);
      }
      if (ConfigurationName.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(ConfigurationName);
      }
      flags_.WriteTo(ref output, _repeated_flags_codec);
      options_.WriteTo(ref output, _repeated_options_codec);
      if (_unknownFields != null) {
        // Unknown fields are appended after all known fields, so their original position among
        // known fields is not kept.
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Each branch here must add exactly what the matching branch in InternalWriteTo writes, or
    /// nested length prefixes will be wrong.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      size += bets_.CalculateSize(_repeated_bets_codec);
      if (EnableLineChange != false) {
        // One byte for tag 16 and one byte for the bool varint (0 or 1).
        size += 1 + 1;
      }
      if (EnableDkf != false) {
        size += 1 + 1;
      }
      if (CreditsFormat.Length != 0) {
        // One byte for tag 34, plus the length prefix and the UTF-8 bytes. For example, "abc"
        // gives 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CreditsFormat);
      }
      if (MaxWinLimit != 0UL) {
        // Varints carry 7 bits per byte. A MaxWinLimit of 300 needs 2 bytes, so this adds 3.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(MaxWinLimit);
      }
      if (formats_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Formats);
      }
      if (LogoUrl.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LogoUrl);
      }
      if (BannerUrl.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BannerUrl);
      }
      if (DefaultBet != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(DefaultBet);
      }
      if (Skin != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Skin);
      }
      if (Rerefer.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Rerefer);
      }
      if (Language.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Language);
      }
      if (ConfigurationName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConfigurationName);
      }
      // The codec counts each element's two-byte tag, its length prefix and its size.
      size += flags_.CalculateSize(_repeated_flags_codec);
      size += options_.CalculateSize(_repeated_options_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// A null other is ignored. Scalars and strings are overwritten only when other holds a
    /// non-default value, so a merge can never reset a field to false, 0 or "". Repeated fields are
    /// appended, not replaced.
    /// </summary>
    public void MergeFrom(PWebInfo other) {
      if (other == null) {
        return;
      }
      bets_.Add(other.bets_);
      if (other.EnableLineChange != false) {
        EnableLineChange = other.EnableLineChange;
      }
      if (other.EnableDkf != false) {
        EnableDkf = other.EnableDkf;
      }
      if (other.CreditsFormat.Length != 0) {
        CreditsFormat = other.CreditsFormat;
      }
      if (other.MaxWinLimit != 0UL) {
        MaxWinLimit = other.MaxWinLimit;
      }
      if (other.formats_ != null) {
        // Formats is merged field by field into its own instance, which is created if missing, so
        // this message never shares other's Formats object.
        if (formats_ == null) {
          Formats = new global::SolreTec.Internal.Proto.GalleNo.PFormats();
        }
        Formats.MergeFrom(other.Formats);
      }
      if (other.LogoUrl.Length != 0) {
        LogoUrl = other.LogoUrl;
      }
      if (other.BannerUrl.Length != 0) {
        BannerUrl = other.BannerUrl;
      }
      if (other.DefaultBet != 0UL) {
        DefaultBet = other.DefaultBet;
      }
      if (other.Skin != 0) {
        Skin = other.Skin;
      }
      if (other.Rerefer.Length != 0) {
        Rerefer = other.Rerefer;
      }
      if (other.Language.Length != 0) {
        Language = other.Language;
      }
      if (other.ConfigurationName.Length != 0) {
        ConfigurationName = other.ConfigurationName;
      }
      flags_.Add(other.flags_);
      options_.Add(other.options_);
      // Combines both unknown-field sets, so tags from either message are written out later.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      // This reads into the existing values, so earlier contents remain and repeated fields grow.
      // Use a fresh instance, or Parser, for a plain parse.
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, or at the end of the current nested length, and
      // that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is kept, including a known field number sent with a
            // different wire type. For example, tag 17 is field 2 as a 64-bit value.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8:
          // Tag 8 (a single unpacked varint) and tag 10 (a packed run) are both accepted, so bets
          // decode in either encoding.
          case 10: {
            bets_.AddEntriesFrom(ref input, _repeated_bets_codec);
            break;
          }
          case 16: {
            // If a scalar tag appears more than once, each read overwrites the last, so the final
            // value in the stream wins.
            EnableLineChange = input.ReadBool();
            break;
          }
          case 24: {
            EnableDkf = input.ReadBool();
            break;
          }
          case 34: {
            CreditsFormat = input.ReadString();
            break;
          }
          case 40: {
            MaxWinLimit = input.ReadUInt64();
            break;
          }
          case 50: {
            // A second tag 50 merges into the same Formats instance rather than replacing it.
            if (formats_ == null) {
              Formats = new global::SolreTec.Internal.Proto.GalleNo.PFormats();
            }
            input.ReadMessage(Formats);
            break;
          }
          case 58: {
            LogoUrl = input.ReadString();
            break;
          }
          case 66: {
            BannerUrl = input.ReadString();
            break;
          }
          case 72: {
            DefaultBet = input.ReadUInt64();
            break;
          }
          case 80: {
            Skin = input.ReadUInt32();
            break;
          }
          case 98: {
            Rerefer = input.ReadString();
            break;
          }
          case 106: {
            Language = input.ReadString();
            break;
          }
          case 114: {
            ConfigurationName = input.ReadString();
            break;
          }
          case 242: {
            // Each tag 242 adds one Flags element, parsed from the length-delimited bytes that
            // follow.
            flags_.AddEntriesFrom(ref input, _repeated_flags_codec);
            break;
          }
          case 250: {
            options_.AddEntriesFrom(ref input, _repeated_options_codec);
            break;
          }
        }
      }
    }
    #endregion

  }
}

#endregion Designer generated code
