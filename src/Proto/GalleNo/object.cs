/*
 * Holds a module configuration message with a list of ulong bets, a ulong MaxWin and an optional
 * nested PFormats. Writing runs from WriteTo to InternalWriteTo, with CalculateSize applying the
 * same conditions, and reading runs from MergeFrom(CodedInputStream) to InternalMergeFrom, which
 * accepts bets in packed or unpacked form. The bets list is created once and has no setter, so
 * callers edit it in place. Clone, MergeFrom, Equals and GetHashCode each cover bets, MaxWin,
 * Formats and the unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SolreTec.Internal.Proto.GalleNo {

  #region Messages
  public sealed class PModuleVsportConfiguration : pb::IMessage<PModuleVsportConfiguration>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<PModuleVsportConfiguration> _parser = new pb::MessageParser<PModuleVsportConfiguration>(() => new PModuleVsportConfiguration());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PModuleVsportConfiguration> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 7 in the same GalleNoModuleReflection descriptor that the cashdesk state message
      // uses; it must match this message's position there.
      get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PModuleVsportConfiguration() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PModuleVsportConfiguration(PModuleVsportConfiguration other) : this() {
      // bets_ is never null, so it is cloned unconditionally; Formats is cloned only when present,
      // which keeps the copy and the source independent.
      bets_ = other.bets_.Clone();
      maxWin_ = other.maxWin_;
      formats_ = other.formats_ != null ? other.formats_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PModuleVsportConfiguration Clone() {
      return new PModuleVsportConfiguration(this);
    }

    /// <summary>Field number for the "bets" field.</summary>
    public const int BetsFieldNumber = 1;
    /// <summary>
    /// The codec is built with tag 10, field 1 with wire type 2, so bets are written packed: one
    /// tag, a byte length, then every value as a varint. Example: bets 1 and 300 encode as 10, 3,
    /// 1, 172, 2.
    /// </summary>
    private static readonly pb::FieldCodec<ulong> _repeated_bets_codec
        = pb::FieldCodec.ForUInt64(10);
    /// <summary>
    /// Readonly with no property setter: callers add, remove or clear entries on this instance
    /// instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<ulong> bets_ = new pbc::RepeatedField<ulong>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<ulong> Bets {
      get { return bets_; }
    }

    /// <summary>Field number for the "max_win" field.</summary>
    public const int MaxWinFieldNumber = 2;
    private ulong maxWin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ulong MaxWin {
      get { return maxWin_; }
      set {
        maxWin_ = value;
      }
    }

    /// <summary>Field number for the "formats" field.</summary>
    public const int FormatsFieldNumber = 3;
    private global::SolreTec.Internal.Proto.GalleNo.PFormats formats_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SolreTec.Internal.Proto.GalleNo.PFormats Formats {
      get { return formats_; }
      set {
        formats_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PModuleVsportConfiguration);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PModuleVsportConfiguration other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares elements in order, so the same values in a different order
      // are unequal.
      if(!bets_.Equals(other.bets_)) return false;
      if (MaxWin != other.MaxWin) return false;
      if (!object.Equals(Formats, other.Formats)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // bets_ is hashed even when empty, which stays consistent because every instance holds a
      // non-null list.
      hash ^= bets_.GetHashCode();
      if (MaxWin != 0UL) hash ^= MaxWin.GetHashCode();
      if (formats_ != null) hash ^= Formats.GetHashCode();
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
      // Writes nothing for an empty list; otherwise writes the packed block described at the
      // codec.
      bets_.WriteTo(ref output, _repeated_bets_codec);
      if (MaxWin != 0UL) {
        // MaxWin is field 2 as a varint, 2*8+0 = 16; zero is the default and is not written.
        output.WriteRawTag(16);
        output.WriteUInt64(MaxWin);
      }
      if (formats_ != null) {
        // Formats is field 3, length-delimited, 3*8+2 = 26.
        output.WriteRawTag(26);
        output.WriteMessage(Formats);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Includes the tag and length prefix of the packed bets block, or zero when the list is
      // empty.
      size += bets_.CalculateSize(_repeated_bets_codec);
      if (MaxWin != 0UL) {
        // One tag byte plus the varint length of MaxWin, from 1 byte for values below 128 up to 10
        // bytes for the largest ulong.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(MaxWin);
      }
      if (formats_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Formats);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PModuleVsportConfiguration other) {
      if (other == null) {
        return;
      }
      // Bets are appended, not replaced, and duplicates are kept: if this holds [1, 2] and other
      // holds [2, 3], the result is [1, 2, 2, 3].
      bets_.Add(other.bets_);
      // MaxWin changes only when the source is non-zero, so a merge cannot reset it to zero.
      if (other.MaxWin != 0UL) {
        MaxWin = other.MaxWin;
      }
      if (other.formats_ != null) {
        if (formats_ == null) {
          Formats = new global::SolreTec.Internal.Proto.GalleNo.PFormats();
        }
        Formats.MergeFrom(other.Formats);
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Accepts both encodings of field 1: tag 10 is a packed block and tag 8 a single
          // unpacked varint. AddEntriesFrom handles either and appends, so bets from several
          // occurrences accumulate.
          case 10:
          case 8: {
            bets_.AddEntriesFrom(ref input, _repeated_bets_codec);
            break;
          }
          case 16: {
            MaxWin = input.ReadUInt64();
            break;
          }
          case 26: {
            // A repeated Formats field merges into the existing instance instead of replacing it.
            if (formats_ == null) {
              Formats = new global::SolreTec.Internal.Proto.GalleNo.PFormats();
            }
            input.ReadMessage(Formats);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
