/*
 * Holds the full saved state of one module as a protocol buffers message: a string key, a dirty
 * flag and fifteen optional sub-states, each its own message type. Data comes in through the
 * static Parser or MergeFrom(CodedInputStream), and both reach InternalMergeFrom, which reads
 * tagged fields one by one. Data goes out through WriteTo, which reaches InternalWriteTo, and
 * CalculateSize must predict exactly the bytes that method emits. Sub-states are null until set or
 * read, and the methods below test each one for null before use. Tags that match no known field
 * are kept in _unknownFields and written back after the known fields, so a parse-then-write round
 * trip preserves them.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021

namespace SolreTec.Internal.Proto.GalleNo
{
    /// <summary>
    ///  Десериализация всего состояния модуля
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public sealed class PModuleState : pb::IMessage<PModuleState>
        , pb::IBufferMessage
    {
        /// <summary>
        /// One parser shared by all callers; its factory lambda gives each parse a fresh empty
        /// PModuleState, which the library then fills through InternalMergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<PModuleState> _parser = new pb::MessageParser<PModuleState>(() => new PModuleState());
        /// <summary>
        /// Collects input fields whose tags match no case in InternalMergeFrom; it stays null until
        /// the first such field arrives, and InternalWriteTo emits it after every known field.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<PModuleState> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Index 0 takes the first message declared in the descriptor held by
            // GalleNoModuleReflection, so this relies on PModuleState staying first in that list;
            // if the order there changes, this returns another type's descriptor.
            get { return global::SolreTec.Internal.Proto.GalleNo.GalleNoModuleReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            // Forwards the interface member to the static descriptor, so code reaching this
            // message through IMessage sees the same descriptor as code using the type directly.
            get { return Descriptor; }
        }

        /// <summary>
        /// A new instance has an empty Key, IsDirty false, every sub-state null and no unknown
        /// fields, which are also the values left off the wire.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public PModuleState() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public PModuleState(PModuleState other) : this() {
            // Key is copied as a reference, which is enough because strings are immutable; IsDirty
            // is a plain value copy.
            key_ = other.key_;
            isDirty_ = other.isDirty_;
            // Each non-null sub-state is cloned rather than shared, so later edits to the copy
            // never reach the source; absent sub-states stay null in the copy.
            finalBonuses_ = other.finalBonuses_ != null ? other.finalBonuses_.Clone() : null;
            jackpots_ = other.jackpots_ != null ? other.jackpots_.Clone() : null;
            spinX_ = other.spinX_ != null ? other.spinX_.Clone() : null;
            rocket_ = other.rocket_ != null ? other.rocket_.Clone() : null;
            penalty_ = other.penalty_ != null ? other.penalty_.Clone() : null;
            keno_ = other.keno_ != null ? other.keno_.Clone() : null;
            balls_ = other.balls_ != null ? other.balls_.Clone() : null;
            races_ = other.races_ != null ? other.races_.Clone() : null;
            fortuna_ = other.fortuna_ != null ? other.fortuna_.Clone() : null;
            luckySix_ = other.luckySix_ != null ? other.luckySix_.Clone() : null;
            piggy_ = other.piggy_ != null ? other.piggy_.Clone() : null;
            plinko_ = other.plinko_ != null ? other.plinko_.Clone() : null;
            lobby_ = other.lobby_ != null ? other.lobby_.Clone() : null;
            jumper_ = other.jumper_ != null ? other.jumper_.Clone() : null;
            miniRocket_ = other.miniRocket_ != null ? other.miniRocket_.Clone() : null;
            // Unknown fields are cloned as well, so the copy writes out the same unrecognised data
            // as the source.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public PModuleState Clone() {
            // Deep copy by way of the copy constructor above; the result compares equal to this
            // instance until either one is changed.
            return new PModuleState(this);
        }

        /// <summary>Field number for the "key" field.</summary>
        public const int KeyFieldNumber = 1;
        /// <summary>
        /// Starts as an empty string rather than null, so the Key.Length checks in hashing,
        /// writing, sizing and merging never meet a null; empty is the default and is not written.
        /// </summary>
        private string key_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string Key {
            get { return key_; }
            set {
                // Rejects null with an exception, which keeps the non-null rule that those
                // Key.Length checks depend on.
                key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "is_dirty" field.</summary>
        public const int IsDirtyFieldNumber = 2;
        /// <summary>
        /// False is the default: a false value is not written, and MergeFrom(PModuleState) never
        /// copies a false over a true.
        /// </summary>
        private bool isDirty_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool IsDirty {
            get { return isDirty_; }
            set {
                isDirty_ = value;
            }
        }

        /// <summary>Field number for the "final_bonuses" field.</summary>
        public const int FinalBonusesFieldNumber = 8;
        /// <summary>
        /// From here on each sub-state field is null when absent; unlike Key, these setters accept
        /// null, and assigning null removes that sub-state from the output and from the hash.
        /// </summary>
        private global::SolreTec.Internal.Proto.GalleNo.PModuleFinalBonuses finalBonuses_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleFinalBonuses FinalBonuses {
            get { return finalBonuses_; }
            set {
                finalBonuses_ = value;
            }
        }

        /// <summary>Field number for the "jackpots" field.</summary>
        public const int JackpotsFieldNumber = 9;
        private global::SolreTec.Internal.Proto.GalleNo.PModuleJackpotsState jackpots_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleJackpotsState Jackpots {
            get { return jackpots_; }
            set {
                jackpots_ = value;
            }
        }

        /// <summary>Field number for the "spinx" field.</summary>
        public const int SpinXFieldNumber = 10;
        private global::SolreTec.Internal.Proto.GalleNo.PModuleSpinxState spinX_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleSpinxState SpinX {
            get { return spinX_; }
            set {
                spinX_ = value;
            }
        }

        /// <summary>Field number for the "rocket" field.</summary>
        public const int RocketFieldNumber = 20;
        /// <summary>
        /// Field numbers 20 and above need two-byte tags on the wire, so Rocket and every field
        /// after it write two-byte raw tags and add 2 instead of 1 in CalculateSize.
        /// </summary>
        private global::SolreTec.Internal.Proto.GalleNo.PModuleRocketState rocket_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleRocketState Rocket {
            get { return rocket_; }
            set {
                rocket_ = value;
            }
        }

        /// <summary>Field number for the "penalty" field.</summary>
        public const int PenaltyFieldNumber = 21;
        private global::SolreTec.Internal.Proto.GalleNo.PModulePenaltyState penalty_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModulePenaltyState Penalty {
            get { return penalty_; }
            set {
                penalty_ = value;
            }
        }

        /// <summary>Field number for the "keno" field.</summary>
        public const int KenoFieldNumber = 22;
        private global::SolreTec.Internal.Proto.GalleNo.PModuleKenoState keno_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleKenoState Keno {
            get { return keno_; }
            set {
                keno_ = value;
            }
        }

        /// <summary>Field number for the "balls" field.</summary>
        public const int BallsFieldNumber = 23;
        private global::SolreTec.Internal.Proto.GalleNo.PModuleBallsState balls_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleBallsState Balls {
            get { return balls_; }
            set {
                balls_ = value;
            }
        }

        /// <summary>Field number for the "races" field.</summary>
        public const int RacesFieldNumber = 24;
        private global::SolreTec.Internal.Proto.GalleNo.PModuleRacesState races_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleRacesState Races {
            get { return races_; }
            set {
                races_ = value;
            }
        }

        /// <summary>Field number for the "fortuna" field.</summary>
        public const int FortunaFieldNumber = 25;
        private global::SolreTec.Internal.Proto.GalleNo.PModuleFortunaState fortuna_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleFortunaState Fortuna {
            get { return fortuna_; }
            set {
                fortuna_ = value;
            }
        }

        /// <summary>Field number for the "luckySix" field.</summary>
        public const int LuckySixFieldNumber = 26;
        private global::SolreTec.Internal.Proto.GalleNo.PModuleLuckySixState luckySix_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleLuckySixState LuckySix {
            get { return luckySix_; }
            set {
                luckySix_ = value;
            }
        }

        /// <summary>Field number for the "piggy" field.</summary>
        public const int PiggyFieldNumber = 27;
        private global::SolreTec.Internal.Proto.GalleNo.PModulePiggyState piggy_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModulePiggyState Piggy {
            get { return piggy_; }
            set {
                piggy_ = value;
            }
        }

        /// <summary>Field number for the "plinko" field.</summary>
        public const int PlinkoFieldNumber = 28;
        private global::SolreTec.Internal.Proto.GalleNo.PModulePlinkoState plinko_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModulePlinkoState Plinko {
            get { return plinko_; }
            set {
                plinko_ = value;
            }
        }

        /// <summary>Field number for the "lobby" field.</summary>
        public const int LobbyFieldNumber = 29;
        private global::SolreTec.Internal.Proto.GalleNo.PModuleLobbyState lobby_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleLobbyState Lobby {
            get { return lobby_; }
            set {
                lobby_ = value;
            }
        }

        /// <summary>Field number for the "jumper" field.</summary>
        public const int JumperFieldNumber = 30;
        private global::SolreTec.Internal.Proto.GalleNo.PModuleJumperState jumper_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleJumperState Jumper {
            get { return jumper_; }
            set {
                jumper_ = value;
            }
        }

        /// <summary>Field number for the "mini_rocket" field.</summary>
        public const int MiniRocketFieldNumber = 31;
        private global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketState miniRocket_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketState MiniRocket {
            get { return miniRocket_; }
            set {
                miniRocket_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            // Any object that is not a PModuleState becomes null through the cast, so the typed
            // overload returns false for it.
            return Equals(other as PModuleState);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(PModuleState other) {
            // A null argument is never equal; comparing an instance with itself returns true at
            // once without walking the fields.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Ordinary string value comparison, so two empty keys are equal.
            if (Key != other.Key) return false;
            if (IsDirty != other.IsDirty) return false;
            // object.Equals treats two null sub-states as equal and a null against a set one as
            // unequal; when both are set, it defers to the sub-state type's own Equals.
            if (!object.Equals(FinalBonuses, other.FinalBonuses)) return false;
            if (!object.Equals(Jackpots, other.Jackpots)) return false;
            if (!object.Equals(SpinX, other.SpinX)) return false;
            if (!object.Equals(Rocket, other.Rocket)) return false;
            if (!object.Equals(Penalty, other.Penalty)) return false;
            if (!object.Equals(Keno, other.Keno)) return false;
            if (!object.Equals(Balls, other.Balls)) return false;
            if (!object.Equals(Races, other.Races)) return false;
            if (!object.Equals(Fortuna, other.Fortuna)) return false;
            if (!object.Equals(LuckySix, other.LuckySix)) return false;
            if (!object.Equals(Piggy, other.Piggy)) return false;
            if (!object.Equals(Plinko, other.Plinko)) return false;
            if (!object.Equals(Lobby, other.Lobby)) return false;
            if (!object.Equals(Jumper, other.Jumper)) return false;
            if (!object.Equals(MiniRocket, other.MiniRocket)) return false;
            // With two arguments this is the static object.Equals, so two null unknown-field sets
            // compare as equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            // Starts at 1 and XORs in only fields that hold non-default values, the same fields
            // that Equals can tell apart, so equal messages get equal hashes and a fresh instance
            // hashes to 1.
            int hash = 1;
            if (Key.Length != 0) hash ^= Key.GetHashCode();
            if (IsDirty != false) hash ^= IsDirty.GetHashCode();
            if (finalBonuses_ != null) hash ^= FinalBonuses.GetHashCode();
            if (jackpots_ != null) hash ^= Jackpots.GetHashCode();
            if (spinX_ != null) hash ^= SpinX.GetHashCode();
            if (rocket_ != null) hash ^= Rocket.GetHashCode();
            if (penalty_ != null) hash ^= Penalty.GetHashCode();
            if (keno_ != null) hash ^= Keno.GetHashCode();
            if (balls_ != null) hash ^= Balls.GetHashCode();
            if (races_ != null) hash ^= Races.GetHashCode();
            if (fortuna_ != null) hash ^= Fortuna.GetHashCode();
            if (luckySix_ != null) hash ^= LuckySix.GetHashCode();
            if (piggy_ != null) hash ^= Piggy.GetHashCode();
            if (plinko_ != null) hash ^= Plinko.GetHashCode();
            if (lobby_ != null) hash ^= Lobby.GetHashCode();
            if (jumper_ != null) hash ^= Jumper.GetHashCode();
            if (miniRocket_ != null) hash ^= MiniRocket.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            // Renders the message as JSON through the library's diagnostic formatter, which is
            // meant for logs and debugging output.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // Hands the stream to the library, which calls InternalWriteTo below through
            // IBufferMessage.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Each one-byte tag is the field number times 8 plus the wire type: Key is field 1,
            // length-delimited (type 2), giving 1*8+2 = 10.
            if (Key.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Key);
            }
            // IsDirty is field 2 with varint wire type 0, so 2*8+0 = 16; fields are written only
            // when not default, in ascending field-number order.
            if (IsDirty != false) {
                output.WriteRawTag(16);
                output.WriteBool(IsDirty);
            }
            // Sub-states are length-delimited and WriteMessage writes the body length before the
            // body; field 8 gives 8*8+2 = 66, field 9 gives 74 and field 10 gives 82.
            if (finalBonuses_ != null) {
                output.WriteRawTag(66);
                output.WriteMessage(FinalBonuses);
            }
            if (jackpots_ != null) {
                output.WriteRawTag(74);
                output.WriteMessage(Jackpots);
            }
            if (spinX_ != null) {
                output.WriteRawTag(82);
                output.WriteMessage(SpinX);
            }
            if (rocket_ != null) {
                // Field 20 gives 20*8+2 = 162, which needs two varint bytes: the low seven bits,
                // 34, with the continuation bit set make 162, and 162 >> 7 = 1 is the second byte.
                // Each later field adds 8 to the first byte, up to 250 for field 31.
                output.WriteRawTag(162, 1);
                output.WriteMessage(Rocket);
            }
            if (penalty_ != null) {
                output.WriteRawTag(170, 1);
                output.WriteMessage(Penalty);
            }
            if (keno_ != null) {
                output.WriteRawTag(178, 1);
                output.WriteMessage(Keno);
            }
            if (balls_ != null) {
                output.WriteRawTag(186, 1);
                output.WriteMessage(Balls);
            }
            if (races_ != null) {
                output.WriteRawTag(194, 1);
                output.WriteMessage(Races);
            }
            if (fortuna_ != null) {
                output.WriteRawTag(202, 1);
                output.WriteMessage(Fortuna);
            }
            if (luckySix_ != null) {
                output.WriteRawTag(210, 1);
                output.WriteMessage(LuckySix);
            }
            if (piggy_ != null) {
                output.WriteRawTag(218, 1);
                output.WriteMessage(Piggy);
            }
            if (plinko_ != null) {
                output.WriteRawTag(226, 1);
                output.WriteMessage(Plinko);
            }
            if (lobby_ != null) {
                output.WriteRawTag(234, 1);
                output.WriteMessage(Lobby);
            }
            if (jumper_ != null) {
                output.WriteRawTag(242, 1);
                output.WriteMessage(Jumper);
            }
            if (miniRocket_ != null) {
                output.WriteRawTag(250, 1);
                output.WriteMessage(MiniRocket);
            }
            // Unknown fields always come last, after every known field, whatever their position
            // was in the original input.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            // Must add up to exactly the bytes InternalWriteTo emits, using the same non-default
            // tests; if the two disagree, a buffer sized from this result will not match what gets
            // written.
            int size = 0;
            if (Key.Length != 0) {
                // One tag byte plus ComputeStringSize, which counts the UTF-8 length prefix and
                // the bytes themselves; a three-character ASCII key costs 1 + 1 + 3 = 5 bytes.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
            }
            if (IsDirty != false) {
                // One tag byte plus one byte for the bool's varint value.
                size += 1 + 1;
            }
            if (finalBonuses_ != null) {
                // ComputeMessageSize covers both the length prefix and the body, so a 10-byte
                // FinalBonuses body costs 1 + 1 + 10 = 12 bytes here.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(FinalBonuses);
            }
            if (jackpots_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Jackpots);
            }
            if (spinX_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(SpinX);
            }
            if (rocket_ != null) {
                // Adds 2 for the two-byte tags used from field 20 on, matching the (162, 1) style
                // tags in InternalWriteTo.
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Rocket);
            }
            if (penalty_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Penalty);
            }
            if (keno_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Keno);
            }
            if (balls_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Balls);
            }
            if (races_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Races);
            }
            if (fortuna_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Fortuna);
            }
            if (luckySix_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(LuckySix);
            }
            if (piggy_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Piggy);
            }
            if (plinko_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Plinko);
            }
            if (lobby_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Lobby);
            }
            if (jumper_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Jumper);
            }
            if (miniRocket_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(MiniRocket);
            }
            if (_unknownFields != null) {
                // Adds the bytes of every stored unknown field, which InternalWriteTo appends
                // after the known ones.
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(PModuleState other) {
            // A null source is ignored, so merging null leaves this instance unchanged.
            if (other == null) {
                return;
            }
            // Scalars are copied only when the source holds a non-default value, so a merge can
            // never clear Key back to empty or reset IsDirty to false; assign the properties
            // directly to do that.
            if (other.Key.Length != 0) {
                Key = other.Key;
            }
            if (other.IsDirty != false) {
                IsDirty = other.IsDirty;
            }
            // Sub-states are merged field by field rather than replaced: a missing target is first
            // created empty and then receives the source's fields, so fields set only on this side
            // survive the merge.
            if (other.finalBonuses_ != null) {
                if (finalBonuses_ == null) {
                    FinalBonuses = new global::SolreTec.Internal.Proto.GalleNo.PModuleFinalBonuses();
                }
                FinalBonuses.MergeFrom(other.FinalBonuses);
            }
            if (other.jackpots_ != null) {
                if (jackpots_ == null) {
                    Jackpots = new global::SolreTec.Internal.Proto.GalleNo.PModuleJackpotsState();
                }
                Jackpots.MergeFrom(other.Jackpots);
            }
            if (other.spinX_ != null) {
                if (spinX_ == null) {
                    SpinX = new global::SolreTec.Internal.Proto.GalleNo.PModuleSpinxState();
                }
                SpinX.MergeFrom(other.SpinX);
            }
            if (other.rocket_ != null) {
                if (rocket_ == null) {
                    Rocket = new global::SolreTec.Internal.Proto.GalleNo.PModuleRocketState();
                }
                Rocket.MergeFrom(other.Rocket);
            }
            if (other.penalty_ != null) {
                if (penalty_ == null) {
                    Penalty = new global::SolreTec.Internal.Proto.GalleNo.PModulePenaltyState();
                }
                Penalty.MergeFrom(other.Penalty);
            }
            if (other.keno_ != null) {
                if (keno_ == null) {
                    Keno = new global::SolreTec.Internal.Proto.GalleNo.PModuleKenoState();
                }
                Keno.MergeFrom(other.Keno);
            }
            if (other.balls_ != null) {
                if (balls_ == null) {
                    Balls = new global::SolreTec.Internal.Proto.GalleNo.PModuleBallsState();
                }
                Balls.MergeFrom(other.Balls);
            }
            if (other.races_ != null) {
                if (races_ == null) {
                    Races = new global::SolreTec.Internal.Proto.GalleNo.PModuleRacesState();
                }
                Races.MergeFrom(other.Races);
            }
            if (other.fortuna_ != null) {
                if (fortuna_ == null) {
                    Fortuna = new global::SolreTec.Internal.Proto.GalleNo.PModuleFortunaState();
                }
                Fortuna.MergeFrom(other.Fortuna);
            }
            if (other.luckySix_ != null) {
                if (luckySix_ == null) {
                    LuckySix = new global::SolreTec.Internal.Proto.GalleNo.PModuleLuckySixState();
                }
                LuckySix.MergeFrom(other.LuckySix);
            }
            if (other.piggy_ != null) {
                if (piggy_ == null) {
                    Piggy = new global::SolreTec.Internal.Proto.GalleNo.PModulePiggyState();
                }
                Piggy.MergeFrom(other.Piggy);
            }
            if (other.plinko_ != null) {
                if (plinko_ == null) {
                    Plinko = new global::SolreTec.Internal.Proto.GalleNo.PModulePlinkoState();
                }
                Plinko.MergeFrom(other.Plinko);
            }
            if (other.lobby_ != null) {
                if (lobby_ == null) {
                    Lobby = new global::SolreTec.Internal.Proto.GalleNo.PModuleLobbyState();
                }
                Lobby.MergeFrom(other.Lobby);
            }
            if (other.jumper_ != null) {
                if (jumper_ == null) {
                    Jumper = new global::SolreTec.Internal.Proto.GalleNo.PModuleJumperState();
                }
                Jumper.MergeFrom(other.Jumper);
            }
            if (other.miniRocket_ != null) {
                if (miniRocket_ == null) {
                    MiniRocket = new global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketState();
                }
                MiniRocket.MergeFrom(other.MiniRocket);
            }
            // Unknown fields from both sides are combined rather than the source's replacing this
            // side's.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // Library entry point that drives InternalMergeFrom below; reading into an instance
            // that already holds data merges into it rather than resetting it.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input or of the current length-limited message,
            // which ends the loop. The switch compares whole decoded tag values, so the two bytes
            // (162, 1) arrive here as 162.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        // Any tag not matched below is stored rather than dropped, including a
                        // known field number sent with an unexpected wire type, since that gives a
                        // different tag value.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // If Key appears more than once in the input, the last value read wins.
                        Key = input.ReadString();
                        break;
                    }
                    case 16: {
                        // Unlike MergeFrom(PModuleState), an explicit false on the wire does
                        // overwrite a true already held.
                        IsDirty = input.ReadBool();
                        break;
                    }
                    case 66: {
                        // If the same sub-state tag appears more than once, the later occurrence
                        // merges into the instance created by the first one instead of replacing
                        // it.
                        if (finalBonuses_ == null) {
                            FinalBonuses = new global::SolreTec.Internal.Proto.GalleNo.PModuleFinalBonuses();
                        }
                        input.ReadMessage(FinalBonuses);
                        break;
                    }
                    case 74: {
                        if (jackpots_ == null) {
                            Jackpots = new global::SolreTec.Internal.Proto.GalleNo.PModuleJackpotsState();
                        }
                        input.ReadMessage(Jackpots);
                        break;
                    }
                    case 82: {
                        if (spinX_ == null) {
                            SpinX = new global::SolreTec.Internal.Proto.GalleNo.PModuleSpinxState();
                        }
                        input.ReadMessage(SpinX);
                        break;
                    }
                    case 162: {
                        // Tag 162 is field 20 (Rocket); the cases after it step by 8 through 250
                        // for fields 21 through 31, and each follows the same
                        // create-if-null-then-read pattern.
                        if (rocket_ == null) {
                            Rocket = new global::SolreTec.Internal.Proto.GalleNo.PModuleRocketState();
                        }
                        input.ReadMessage(Rocket);
                        break;
                    }
                    case 170: {
                        if (penalty_ == null) {
                            Penalty = new global::SolreTec.Internal.Proto.GalleNo.PModulePenaltyState();
                        }
                        input.ReadMessage(Penalty);
                        break;
                    }
                    case 178: {
                        if (keno_ == null) {
                            Keno = new global::SolreTec.Internal.Proto.GalleNo.PModuleKenoState();
                        }
                        input.ReadMessage(Keno);
                        break;
                    }
                    case 186: {
                        if (balls_ == null) {
                            Balls = new global::SolreTec.Internal.Proto.GalleNo.PModuleBallsState();
                        }
                        input.ReadMessage(Balls);
                        break;
                    }
                    case 194: {
                        if (races_ == null) {
                            Races = new global::SolreTec.Internal.Proto.GalleNo.PModuleRacesState();
                        }
                        input.ReadMessage(Races);
                        break;
                    }
                    case 202: {
                        if (fortuna_ == null) {
                            Fortuna = new global::SolreTec.Internal.Proto.GalleNo.PModuleFortunaState();
                        }
                        input.ReadMessage(Fortuna);
                        break;
                    }
                    case 210: {
                        if (luckySix_ == null) {
                            LuckySix = new global::SolreTec.Internal.Proto.GalleNo.PModuleLuckySixState();
                        }
                        input.ReadMessage(LuckySix);
                        break;
                    }
                    case 218: {
                        if (piggy_ == null) {
                            Piggy = new global::SolreTec.Internal.Proto.GalleNo.PModulePiggyState();
                        }
                        input.ReadMessage(Piggy);
                        break;
                    }
                    case 226: {
                        if (plinko_ == null) {
                            Plinko = new global::SolreTec.Internal.Proto.GalleNo.PModulePlinkoState();
                        }
                        input.ReadMessage(Plinko);
                        break;
                    }
                    case 234: {
                        if (lobby_ == null) {
                            Lobby = new global::SolreTec.Internal.Proto.GalleNo.PModuleLobbyState();
                        }
                        input.ReadMessage(Lobby);
                        break;
                    }
                    case 242: {
                        if (jumper_ == null) {
                            Jumper = new global::SolreTec.Internal.Proto.GalleNo.PModuleJumperState();
                        }
                        input.ReadMessage(Jumper);
                        break;
                    }
                    case 250: {
                        if (miniRocket_ == null) {
                            MiniRocket = new global::SolreTec.Internal.Proto.GalleNo.PModuleMiniRocketState();
                        }
                        input.ReadMessage(MiniRocket);
                        // After the last case the loop goes back to ReadTag; only a zero tag or an
                        // exception from the library while reading a malformed message ends the
                        // parse.
                        break;
                    }
                }
            }
        }
    }
}
