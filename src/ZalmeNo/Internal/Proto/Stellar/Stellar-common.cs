/*
 * Builds the reflection metadata for a set of protocol buffer enums and messages, and implements
 * the message class for a record of four billing counters. A static constructor turns an embedded
 * descriptor into a FileDescriptor and binds each listed CLR type to it. The message class reaches
 * that shared descriptor by its position in the message list. PBillingCounter keeps four signed
 * 64-bit counters plus any unrecognised wire fields, reads and writes the protobuf binary format
 * through IBufferMessage, skips zero counters, and merges other instances field by field. Parsing,
 * size calculation and writing must agree on the same tags for round trips to hold.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace ZalmeNo.Internal.Proto.Stellar {

  /// <summary>Holder for reflection information generated from Stellar-common.proto</summary>
  public static class StellarCommonReflection {
    #region Descriptor

    /// <summary>
    /// Set once by the static constructor and only read afterwards; every lookup of metadata for
    /// this file's types goes through the property below.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reading this property first runs the static constructor, so callers get a descriptor that is
    /// already built.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// Runs once, before the class is first used. It decodes the embedded descriptor, builds the
    /// FileDescriptor, and registers which CLR types implement its enums and messages.
    /// </summary>
    static StellarCommonReflection() {
      // The pieces are joined and then decoded as a single Base64 string into a serialized
      // descriptor. Only FromGeneratedCode below reads these bytes, and they must stay consistent
      // with the type registrations that follow.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRTdGVsbGFyX2NvbW1vbi5wcm90bxIXY29tLlN0ZWxsYXJBcHBzLlN0ZWxs",
            "YXIiXgoPUEJpbGxpbmdDb3VudGVyEg8KB2VudHJpZXMYASABKAMSEAoId2lu",
            "bmluZ3MYAiABKAMSEwoLZmluYWxfYm9udXMYAyABKAMSEwoLcHJvbW9fYm9u",
            "dXMYBCABKAMiIAoNUFZhbHVlRm9ybWF0cxIPCgdkZWZhdWx0GAEgASgJIi0K",
            "DVBEZWNpbWFsUG9pbnQSDQoFdmFsdWUYASABKAMSDQoFc2NhbGUYAiABKAUi",
            "ngEKCFBCYWxhbmNlEg0KBXBsYWNlGAEgASgNEg0KBXZhbHVlGAIgASgEEhAK",
            "CGN1cnJlbmN5GAMgASgJEhAKCHdpblZhbHVlGAQgASgEEhIKCnR3b0JhbGFu",
            "Y2UYBSABKAgSEAoIcmVmZXJyZXIYBiABKAQSFAoMdmFsdWVfZm9ybWF0GAcg",
            "ASgJEhQKDGJpbGxpbmdfbmFtZRgIIAEoCSKYAgoFUEF1dGgSDgoGdW5pcXVl",
            "GAEgASgMEigKAm9zGAogASgOMhwuY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXIu",
            "UE9TEg8KB3ZlcnNpb24YCyABKAkSDwoHcGxheWVycxgMIAEoDRI2CgtzY3Jl",
            "ZW5fc2l6ZRgNIAEoCzIhLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyLlBWZWN0",
            "b3IyEhEKCWNsaWVudEtleRgOIAEoDBIRCglzZXJ2ZXJLZXkYDyABKAwSMgoI",
            "Y2xpZW50SWQYECABKA4yIC5jb20uU3RlbGxhckFwcHMuU3RlbGxhci5QQ2xp",
            "ZW50EgoKAmlwGBEgASgJEhUKDW1hY19hZGRyZXNzZXMYFCADKAwiIAoIUFZl",
            "Y3RvcjISCQoBeBgBIAEoAxIJCgF5GAIgASgDIiUKDVBQbGF5ZXJzQ291bnQS",
            "FAoMcGxheWVyX2NvdW50GAEgASgNIqwBCgdQRGV2aWNlEgoKAmlkGAEgASgE",
            "Eg0KBXRva2VuGAIgASgMEhAKCGdyb3VwX2lkGAMgASgEEjAKA3BpbhgEIAEo",
            "CzIjLmNvbS5TdGVsbGFyQXBwcy5TdGVsbGFyLlBEZXZpY2VQaW4SMAoDb3Rw",
            "GAUgASgLMiMuY29tLlN0ZWxsYXJBcHBzLlN0ZWxsYXIuUE1vYmlsZU9UUBIQ",
            "CghyZWZlcnJlchgGIAEoBCI4CgpQRGV2aWNlUGluEgoKAmlkGAEgASgEEhEK",
            "CWRldmljZV9pZBgCIAEoBBILCgNwaW4YAyABKAkiWgoKUE1vYmlsZU9UUBIN",
            "CgV0b2tlbhgBIAEoDBIMCgRjb2RlGAIgASgJEgsKA3R0bBgDIAEoAxISCgpl",
            "eHBpcmVzX2F0GAQgASgDEg4KBmNyZWF0ZRgFIAEoCCqSAQoUUFBhY2tldEVu",
            "Y3J5cHRlZFR5cGUSFwoTUF9QQUNLRVRfVFlQRV9QTEFJThAAEh8KG1BfUEFD",
            "S0VUX1RZUEVfRU5DUllQVEVEX1JTQRABEh8KG1BfUEFDS0VUX1RZUEVfRU5D",
            "UllQVEVEX0FFUxACEh8KG1BfUEFDS0VUX1RZUEVfRU5DUllQVEVEX0RFUxAD",
            "KlYKE1BQYWNrZXRDb21wcmVzc1R5cGUSHgoaUF9QQUNLRVRfVFlQRV9VTkNP",
            "TVBSRVNTRUQQABIfChtQX1BBQ0tFVF9UWVBFX0NPTVBSRVNTRURfR1oQASrp",
            "BQoRUEV2ZW50QmlsbGluZ1R5cGUSJwojUF9CSUxMSU5HX01PRElGSUNBVElP",
            "Tl9UWVBFX0NBU0hfSU4QABIoCiRQX0JJTExJTkdfTU9ESUZJQ0FUSU9OX1RZ",
            "UEVfQ0FTSF9PVVQQARIjCh9QX0JJTExJTkdfTU9ESUZJQ0FUSU9OX1RZUEVf",
            "V0lOEAISIwofUF9CSUxMSU5HX01PRElGSUNBVElPTl9UWVBFX1BBWRADEiIK",
            "HlBfQklMTElOR19NT0RJRklDQVRJT05fVFlQRV9KUBAEEiUKIVBfQklMTElO",
            "R19NT0RJRklDQVRJT05fVFlQRV9CT05VUxAFEigKJFBfQklMTElOR19NT0RJ",
            "RklDQVRJT05fVFlQRV9ST0xMQkFDSxAGEisKJ1BfQklMTElOR19NT0RJRklD",
            "QVRJT05fVFlQRV9GSU5BTF9CT05VUxAHEi4KKlBfQklMTElOR19NT0RJRklD",
            "QVRJT05fVFlQRV9GSU5BTF9CT05VU19JThAIEi8KK1BfQklMTElOR19NT0RJ",
            "RklDQVRJT05fVFlQRV9GSU5BTF9CT05VU19PVVQQCRImCiJQX0JJTExJTkdf",
            "TU9ESUZJQ0FUSU9OX1RZUEVfQ0FOQ0VMEAoSMAosUF9CSUxMSU5HX01PRElG",
            "SUNBVElPTl9UWVBFX0NPTU1VTklUWV9KUF9XSU4QCxIpCiVQX0JJTExJTkdf",
            "TU9ESUZJQ0FUSU9OX1RZUEVfR0xPQkFMX0pQEAwSKQolUF9CSUxMSU5HX01P",
            "RElGSUNBVElPTl9UWVBFX1JFTU9URV9KUBANEiwKKFBfQklMTElOR19NT0RJ",
            "RklDQVRJT05fVFlQRV9QQVlfRlJFRV9CRVQQDhIvCitQX0JJTExJTkdfTU9E",
            "SUZJQ0FUSU9OX1RZUEVfQ0FOQ0VMX0ZSRUVfQkVUEA8SJQohUF9CSUxMSU5H",
            "X01PRElGSUNBVElPTl9UWVBFX1BSSVpFEBAqkwEKC1BCaWxsaW5nUlRQEhkK",
            "FVBfQklMTElOR19SVFBfREVGQVVMVBAAEhUKEVBfQklMTElOR19SVFBfTE9X",
            "EAESGAoUUF9CSUxMSU5HX1JUUF9IRUlHSFQQAhIbChdQX0JJTExJTkdfUlRQ",
            "X0VYVFJBX0xPVxADEhsKF1BfQklMTElOR19SVFBfVUxUUkFfTE9XEAQqogIK",
            "B1BNb2R1bGUSGgoWUF9HQU1FU19VTktOT1dOX09SX0FMTBAAEhEKDVBfR0FN",
            "RVNfUElMT1QQARITCg9QX0dBTUVTX0ZPUlRVTkEQAhIRCg1QX0dBTUVTX0RV",
            "TU1ZEAMSEAoMUF9HQU1FU19ISUxPEAQSFgoSUF9HQU1FU19GUlVJVF9TTE9U",
            "EAUSEgoOUF9HQU1FU19ET1VCTEUQBhIVChFQX0dBTUVTX01JTklHQU1FUxAH",
            "EhIKDlBfR0FNRVNfUExJTktPEAgSFwoTUF9HQU1FU19TUExJVF9QSUxPVBAJ",
            "EhUKEVBfR0FNRVNfQkxBQ0tKQUNLEAwSEQoNUF9HQU1FU19QSUdHWRAOEhQK",
            "EFBfR0FNRVNfRk9PVEJBTEwQESrhAQoKUERheU9mV2VlaxIYChRQX0RBWV9P",
            "Rl9XRUVLX1NVTkRBWRAAEhgKFFBfREFZX09GX1dFRUtfTU9OREFZEAESGQoV",
            "UF9EQVlfT0ZfV0VFS19UVUVTREFZEAISGwoXUF9EQVlfT0ZfV0VFS19XRURO",
            "RVNEQVkQAxIaChZQX0RBWV9PRl9XRUVLX1RIVVJTREFZEAQSGAoUUF9EQVlf",
            "T0ZfV0VFS19GUklEQVkQBRIaChZQX0RBWV9PRl9XRUVLX1NBVFVSREFZEAYS",
            "FQoRUF9EQVlfT0ZfV0VFS19BTlkQByreAQoPUEV2ZW50R2FtZVN0YXRlEh4K",
            "GlBfRVZFTlRfR0FNRV9TVEFURV9VTktOT1dOEAASGgoWUF9FVkVOVF9HQU1F",
            "X1NUQVRFX0JFVBABEhsKF1BfRVZFTlRfR0FNRV9TVEFURV9QTEFZEAISGgoW",
            "UF9FVkVOVF9HQU1FX1NUQVRFX1dJThADEhwKGFBfRVZFTlRfR0FNRV9TVEFU",
            "RV9CT05VUxAEEhsKF1BfRVZFTlRfR0FNRV9TVEFURV9MT1NFEAUSGwoXUF9F",
            "VkVOVF9HQU1FX1NUQVRFX0RFQUwQBipFChBQQmlsbGluZ0JlaGF2aW9yEhUK",
            "EVBfQkVIQVZJT1JfQ09NTU9OEAASGgoWUF9CRUhBVklPUl9UV09fQkFMQU5D",
            "RRABKowBCgNQT1MSGgoWUF9QSUxPVF9PU19VTlNQRUNJRklFRBAAEhYKElBf",
            "UElMT1RfT1NfV0lORE9XUxABEhQKEFBfUElMT1RfT1NfTElOVVgQAhISCg5Q",
            "X1BJTE9UX09TX01BQxADEhMKD1BfUElMT1RfT1NfTjIwMBAEEhIKDlBfUElM",
            "T1RfT1NfQk9YEAUqvgEKB1BDbGllbnQSFAoQUF9DTElFTlRfVU5LTk9XThAA",
            "EhIKDlBfQ0xJRU5UX1BJTE9UEAESGAoUUF9DTElFTlRfRlJVSVRfU0xPVFMQ",
            "BRIXChNQX0NMSUVOVF9NSU5JX0dBTUVTEAcSEwoPUF9DTElFTlRfTU9CSUxF",
            "EAkSFgoSUF9DTElFTlRfQkxBQ0tKQUNLEA8SEgoOUF9DTElFTlRfUElHR1kQ",
            "EBIVChFQX0NMSUVOVF9GT09UQkFMTBARKlEKClBDYXJkQ29sb3ISFQoRUF9D",
            "QVJEX0NPTE9SX05PTkUQABIUChBQX0NBUkRfQ09MT1JfUkVEEAESFgoSUF9D",
            "QVJEX0NPTE9SX0JMQUNLEAIqggEKCVBDYXJkU3VpdBIUChBQX0NBUkRfU1VJ",
            "VF9OT05FEAASFQoRUF9DQVJEX1NVSVRfQ0xVQlMQARIWChJQX0NBUkRfU1VJ",
            "VF9TUEFERVMQAhIYChRQX0NBUkRfU1VJVF9ESUFNT05EUxADEhYKElBfQ0FS",
            "RF9TVUlUX0hFQVJUUxAEKuYCCgpQQ2FyZFZhbHVlEhUKEVBfQ0FSRF9WQUxV",
            "RV9OT05FEAASFAoQUF9DQVJEX1ZBTFVFX1RXTxACEhYKElBfQ0FSRF9WQUxV",
            "RV9USFJFRRADEhUKEVBfQ0FSRF9WQUxVRV9GT1VSEAQSFQoRUF9DQVJEX1ZB",
            "TFVFX0ZJVkUQBRIUChBQX0NBUkRfVkFMVUVfU0lYEAYSFgoSUF9DQVJEX1ZB",
            "TFVFX1NFVkVOEAcSFgoSUF9DQVJEX1ZBTFVFX0VJR0hUEAgSFQoRUF9DQVJE",
            "X1ZBTFVFX05JTkUQCRIUChBQX0NBUkRfVkFMVUVfVEVOEAoSFQoRUF9DQVJE",
            "X1ZBTFVFX0pBQ0sQCxIWChJQX0NBUkRfVkFMVUVfUVVFRU4QDBIVChFQX0NB",
            "UkRfVkFMVUVfS0lORxANEhQKEFBfQ0FSRF9WQUxVRV9BQ0UQDhIWChJQX0NB",
            "UkRfVkFMVUVfSk9LRVIQD0JAChdjb20uU3RlbGxhckFwcHMuU3RlbGxhclAB",
            "qgIiU3RlbGxhckJldHMuSW50ZXJuYWwuUHJvdG8uU3RlbGxhcmIGcHJvdG8z"));
      // The empty array declares no dependencies on other descriptor files. The first list
      // registers 13 enum types and the null means no extensions. The second list registers 10
      // message types, each with its parser and the names of the C# properties behind its fields,
      // in field order. Those entries are matched by position to the messages in the descriptor,
      // so reordering them would bind types to the wrong messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::ZalmeNo.Internal.Proto.Stellar.PPacketEncryptedType), typeof(global::ZalmeNo.Internal.Proto.Stellar.PPacketCompressType), typeof(global::ZalmeNo.Internal.Proto.Stellar.PEventBillingType), typeof(global::ZalmeNo.Internal.Proto.Stellar.PBillingRTP), typeof(global::ZalmeNo.Internal.Proto.Stellar.PModule), typeof(global::ZalmeNo.Internal.Proto.Stellar.PDayOfWeek), typeof(global::ZalmeNo.Internal.Proto.Stellar.PEventGameState), typeof(global::ZalmeNo.Internal.Proto.Stellar.PBillingBehavior), typeof(global::ZalmeNo.Internal.Proto.Stellar.POS), typeof(global::ZalmeNo.Internal.Proto.Stellar.PClient), typeof(global::ZalmeNo.Internal.Proto.Stellar.PCardColor), typeof(global::ZalmeNo.Internal.Proto.Stellar.PCardSuit), typeof(global::ZalmeNo.Internal.Proto.Stellar.PCardValue), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ZalmeNo.Internal.Proto.Stellar.PBillingCounter), global::ZalmeNo.Internal.Proto.Stellar.PBillingCounter.Parser, new[]{ "Entries", "Winnings", "FinalBonus", "PromoBonus" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ZalmeNo.Internal.Proto.Stellar.PValueFormats), global::ZalmeNo.Internal.Proto.Stellar.PValueFormats.Parser, new[]{ "Default" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ZalmeNo.Internal.Proto.Stellar.PDecimalPoint), global::ZalmeNo.Internal.Proto.Stellar.PDecimalPoint.Parser, new[]{ "Value", "Scale" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ZalmeNo.Internal.Proto.Stellar.PBalance), global::ZalmeNo.Internal.Proto.Stellar.PBalance.Parser, new[]{ "Place", "Value", "Currency", "WinValue", "TwoBalance", "Referrer", "ValueFormat", "BillingName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ZalmeNo.Internal.Proto.Stellar.PAuth), global::ZalmeNo.Internal.Proto.Stellar.PAuth.Parser, new[]{ "Unique", "Os", "Version", "Players", "ScreenSize", "ClientKey", "ServerKey", "ClientId", "Ip", "MacAddresses" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ZalmeNo.Internal.Proto.Stellar.PVector2), global::ZalmeNo.Internal.Proto.Stellar.PVector2.Parser, new[]{ "X", "Y" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ZalmeNo.Internal.Proto.Stellar.PPlayersCount), global::ZalmeNo.Internal.Proto.Stellar.PPlayersCount.Parser, new[]{ "PlayerCount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ZalmeNo.Internal.Proto.Stellar.PDevice), global::ZalmeNo.Internal.Proto.Stellar.PDevice.Parser, new[]{ "Id", "Token", "GroupId", "Pin", "Otp", "Referrer" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ZalmeNo.Internal.Proto.Stellar.PDevicePin), global::ZalmeNo.Internal.Proto.Stellar.PDevicePin.Parser, new[]{ "Id", "DeviceId", "Pin" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ZalmeNo.Internal.Proto.Stellar.PMobileOTP), global::ZalmeNo.Internal.Proto.Stellar.PMobileOTP.Parser, new[]{ "Token", "Code", "Ttl", "ExpiresAt", "Create" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// Holds four signed 64-bit counters under field numbers 1 to 4 and round-trips unrecognised
  /// fields. An instance with all counters zero and no unknown fields serializes to zero bytes.
  /// </summary>
  public sealed class PBillingCounter : pb::IMessage<PBillingCounter>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single parser shared by all callers; its factory supplies a fresh empty instance for each
    /// parse, which the merge methods then fill, so parsed messages don't share state.
    /// </summary>
    private static readonly pb::MessageParser<PBillingCounter> _parser = new pb::MessageParser<PBillingCounter>(() => new PBillingCounter());
    /// <summary>
    /// Collects wire fields whose tag this class doesn't recognise so they can be written back
    /// unchanged; it stays null until such a field is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for turning bytes or streams into new instances, for example
    /// PBillingCounter.Parser.ParseFrom(bytes).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PBillingCounter> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches PBillingCounter's first place in the message registration list in the
      // static constructor.
      get { return global::ZalmeNo.Internal.Proto.Stellar.StellarCommonReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit interface implementation so code holding only an IMessage reaches the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Creates a message with all four counters at 0 and no unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PBillingCounter() {
    }

    /// <summary>
    /// The four counters are value types and copy directly, while the unknown field set is cloned,
    /// so later merges into either instance don't reach the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PBillingCounter(PBillingCounter other) : this() {
      entries_ = other.entries_;
      winnings_ = other.winnings_;
      finalBonus_ = other.finalBonus_;
      promoBonus_ = other.promoBonus_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Deep copy through the copy constructor; changing the clone leaves this instance unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PBillingCounter Clone() {
      return new PBillingCounter(this);
    }

    /// <summary>Field number for the "entries" field.</summary>
    public const int EntriesFieldNumber = 1;
    /// <summary>
    /// Backing fields start at 0, which proto3 treats the same as absent, so a counter set to 0 is
    /// not written and can't be told apart from one that was never set.
    /// </summary>
    private long entries_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Entries {
      get { return entries_; }
      // Accepts any long, including negative values, with no range check; negative values still
      // round-trip but take more bytes on the wire, as shown in CalculateSize.
      set {
        entries_ = value;
      }
    }

    /// <summary>Field number for the "winnings" field.</summary>
    public const int WinningsFieldNumber = 2;
    private long winnings_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long Winnings {
      get { return winnings_; }
      set {
        winnings_ = value;
      }
    }

    /// <summary>Field number for the "final_bonus" field.</summary>
    public const int FinalBonusFieldNumber = 3;
    private long finalBonus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long FinalBonus {
      get { return finalBonus_; }
      set {
        finalBonus_ = value;
      }
    }

    /// <summary>Field number for the "promo_bonus" field.</summary>
    public const int PromoBonusFieldNumber = 4;
    private long promoBonus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long PromoBonus {
      get { return promoBonus_; }
      set {
        promoBonus_ = value;
      }
    }

    /// <summary>
    /// Null, or an object of any other type, becomes null through the as-cast and compares unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PBillingCounter);
    }

    /// <summary>
    /// Returns true at once for the same reference, then compares the four counters and finally the
    /// unknown field sets. Two messages with equal counters but different unrecognised fields are
    /// therefore not equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PBillingCounter other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Entries != other.Entries) return false;
      if (Winnings != other.Winnings) return false;
      if (FinalBonus != other.FinalBonus) return false;
      if (PromoBonus != other.PromoBonus) return false;
      // The static object.Equals treats two null sets as equal and a null set against a non-null
      // one as unequal before calling the instance Equals.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Zero counters are skipped, consistent with Equals, where an unset counter equals 0.
      // Because values are XOR-combined, Entries 5 with Winnings 7 hashes the same as Entries 7
      // with Winnings 5; equal messages still always get equal hashes.
      if (Entries != 0L) hash ^= Entries.GetHashCode();
      if (Winnings != 0L) hash ^= Winnings.GetHashCode();
      if (FinalBonus != 0L) hash ^= FinalBonus.GetHashCode();
      if (PromoBonus != 0L) hash ^= PromoBonus.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Produces JSON text meant for logs and debugging, not the binary wire format.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Public write entry point; WriteRawMessage hands the stream's buffer state to InternalWriteTo
    /// below, so the field-writing logic lives in one place.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    /// <summary>
    /// Writes each non-zero counter as a one-byte tag followed by a varint, in field-number order,
    /// then appends any unknown fields unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Entries != 0L) {
        // A tag is the field number shifted left three bits, ORed with wire type 0 for varints:
        // field 1 gives 8, field 2 gives 16, field 3 gives 24, field 4 gives 32. The same numbers
        // appear in CalculateSize and in the parser switch and must stay in step.
        output.WriteRawTag(8);
        output.WriteInt64(Entries);
      }
      if (Winnings != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Winnings);
      }
      if (FinalBonus != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(FinalBonus);
      }
      if (PromoBonus != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(PromoBonus);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must mirror InternalWriteTo exactly, because its result is used to size buffers and length
    /// prefixes; each written counter costs one tag byte plus its varint length.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Entries != 0L) {
        // For example, Entries = 300 needs a two-byte varint and adds 1 + 2 = 3 bytes, while any
        // negative long is encoded as a ten-byte varint and adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Entries);
      }
      if (Winnings != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Winnings);
      }
      if (FinalBonus != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(FinalBonus);
      }
      if (PromoBonus != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(PromoBonus);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Each non-zero counter in other overwrites this instance's value, and a zero counter in other
    /// leaves the current value in place, so a merge can never reset a counter to 0. For example,
    /// this.Entries = 5 merged with other.Entries = 0 keeps 5. A null argument is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PBillingCounter other) {
      if (other == null) {
        return;
      }
      if (other.Entries != 0L) {
        Entries = other.Entries;
      }
      if (other.Winnings != 0L) {
        Winnings = other.Winnings;
      }
      if (other.FinalBonus != 0L) {
        FinalBonus = other.FinalBonus;
      }
      if (other.PromoBonus != 0L) {
        PromoBonus = other.PromoBonus;
      }
      // Unknown fields from other are added to this instance's set rather than replacing it.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads from a stream by delegating to InternalMergeFrom below; values present in the input
    /// overwrite current ones, and fields absent from the input keep their current values.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Loops until ReadTag returns 0, which happens at the end of the input or of the current
      // length limit. If a tag appears more than once, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed below is kept in the unknown field set and written back later. This
          // includes a known field number sent with another wire type, such as tag 9 for field 1
          // as fixed64.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each case reads a varint through the property setter; tags 8, 16, 24 and 32 are the
          // same values InternalWriteTo writes.
          case 8: {
            Entries = input.ReadInt64();
            break;
          }
          case 16: {
            Winnings = input.ReadInt64();
            break;
          }
          case 24: {
            FinalBonus = input.ReadInt64();
            break;
          }
          case 32: {
            PromoBonus = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
