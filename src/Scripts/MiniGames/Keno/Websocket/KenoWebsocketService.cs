using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace SolreTec.Internal.Proto.GalleNo
{
    public sealed class PKenoStateResponse : IMessage<PKenoStateResponse>, IMessage, IEquatable<PKenoStateResponse>, IDeepCloneable<PKenoStateResponse>, IBufferMessage
    {
        private static readonly MessageParser<PKenoStateResponse> _parser = new MessageParser<PKenoStateResponse>(() => new PKenoStateResponse());
        private UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<PKenoStateResponse> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return GalleNoVsportKenoReflection.Descriptor.MessageTypes[1]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public PKenoStateResponse()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public PKenoStateResponse(PKenoStateResponse other) : this()
        {
            round_ = other.round_;
            result_ = other.result_.Clone();
            timestamp_ = other.timestamp_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public PKenoStateResponse Clone()
        {
            return new PKenoStateResponse(this);
        }

        public const int RoundFieldNumber = 1;
        private ulong round_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ulong Round
        {
            get { return round_; }
            set { round_ = value; }
        }

        public const int ResultFieldNumber = 2;
        private static readonly FieldCodec<int> _repeated_result_codec = FieldCodec.ForInt32(18u);
        private readonly RepeatedField<int> result_ = new RepeatedField<int>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<int> Result
        {
            get { return result_; }
        }

        public const int TimestampFieldNumber = 3;
        private long timestamp_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Timestamp
        {
            get { return timestamp_; }
            set { timestamp_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as PKenoStateResponse);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(PKenoStateResponse other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Round != other.Round) return false;
            if (!result_.Equals(other.result_)) return false;
            if (Timestamp != other.Timestamp) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Round != 0UL) hash ^= Round.GetHashCode();
            hash ^= result_.GetHashCode();
            if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (Round != 0UL)
            {
                output.WriteRawTag(8);
                output.WriteUInt64(Round);
            }
            result_.WriteTo(ref output, _repeated_result_codec);
            if (Timestamp != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(Timestamp);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (Round != 0UL)
            {
                size += 1 + CodedOutputStream.ComputeUInt64Size(Round);
            }
            size += result_.CalculateSize(_repeated_result_codec);
            if (Timestamp != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(Timestamp);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(PKenoStateResponse other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Round != 0UL)
            {
                Round = other.Round;
            }
            result_.Add(other.result_);
            if (other.Timestamp != 0L)
            {
                Timestamp = other.Timestamp;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8:
                        Round = input.ReadUInt64();
                        break;
                    case 16:
                    case 18:
                        result_.AddEntriesFrom(ref input, _repeated_result_codec);
                        break;
                    case 24:
                        Timestamp = input.ReadInt64();
                        break;
                }
            }
        }
    }

    public sealed class PStateKenoHistoryResponse : IMessage<PStateKenoHistoryResponse>, IMessage, IEquatable<PStateKenoHistoryResponse>, IDeepCloneable<PStateKenoHistoryResponse>, IBufferMessage
    {
        private static readonly MessageParser<PStateKenoHistoryResponse> _parser = new MessageParser<PStateKenoHistoryResponse>(() => new PStateKenoHistoryResponse());
        private UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<PStateKenoHistoryResponse> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return GalleNoVsportKenoReflection.Descriptor.MessageTypes[2]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public PStateKenoHistoryResponse()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public PStateKenoHistoryResponse(PStateKenoHistoryResponse other) : this()
        {
            currentState_ = other.currentState_ != null ? other.currentState_.Clone() : null;
            startStateAt_ = other.startStateAt_;
            finishStateAt_ = other.finishStateAt_;
            currentTime_ = other.currentTime_;
            history_ = other.history_.Clone();
            historyCount_ = other.historyCount_;
            numbers_ = other.numbers_.Clone();
            module_ = other.module_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public PStateKenoHistoryResponse Clone()
        {
            return new PStateKenoHistoryResponse(this);
        }

        public const int CurrentStateFieldNumber = 1;
        private PKenoState currentState_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public PKenoState CurrentState
        {
            get { return currentState_; }
            set { currentState_ = value; }
        }

        public const int StartStateAtFieldNumber = 2;
        private long startStateAt_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long StartStateAt
        {
            get { return startStateAt_; }
            set { startStateAt_ = value; }
        }

        public const int FinishStateAtFieldNumber = 3;
        private long finishStateAt_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long FinishStateAt
        {
            get { return finishStateAt_; }
            set { finishStateAt_ = value; }
        }

        public const int CurrentTimeFieldNumber = 4;
        private long currentTime_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long CurrentTime
        {
            get { return currentTime_; }
            set { currentTime_ = value; }
        }

        public const int HistoryFieldNumber = 5;
        private static readonly FieldCodec<PKenoStateResponse> _repeated_history_codec = FieldCodec.ForMessage(42u, PKenoStateResponse.Parser);
        private readonly RepeatedField<PKenoStateResponse> history_ = new RepeatedField<PKenoStateResponse>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<PKenoStateResponse> History
        {
            get { return history_; }
        }

        public const int HistoryCountFieldNumber = 6;
        private ulong historyCount_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ulong HistoryCount
        {
            get { return historyCount_; }
            set { historyCount_ = value; }
        }

        public const int NumbersFieldNumber = 8;
        private static readonly MapField<uint, uint>.Codec _map_numbers_codec = new MapField<uint, uint>.Codec(FieldCodec.ForUInt32(8u, 0u), FieldCodec.ForUInt32(16u, 0u), 66u);
        private readonly MapField<uint, uint> numbers_ = new MapField<uint, uint>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public MapField<uint, uint> Numbers
        {
            get { return numbers_; }
        }

        public const int ModuleFieldNumber = 9;
        private string module_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Module
        {
            get { return module_; }
            set { module_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as PStateKenoHistoryResponse);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(PStateKenoHistoryResponse other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Equals(CurrentState, other.CurrentState)) return false;
            if (StartStateAt != other.StartStateAt) return false;
            if (FinishStateAt != other.FinishStateAt) return false;
            if (CurrentTime != other.CurrentTime) return false;
            if (!history_.Equals(other.history_)) return false;
            if (HistoryCount != other.HistoryCount) return false;
            if (!Numbers.Equals(other.Numbers)) return false;
            if (Module != other.Module) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (currentState_ != null) hash ^= CurrentState.GetHashCode();
            if (StartStateAt != 0L) hash ^= StartStateAt.GetHashCode();
            if (FinishStateAt != 0L) hash ^= FinishStateAt.GetHashCode();
            if (CurrentTime != 0L) hash ^= CurrentTime.GetHashCode();
            hash ^= history_.GetHashCode();
            if (HistoryCount != 0UL) hash ^= HistoryCount.GetHashCode();
            hash ^= Numbers.GetHashCode();
            if (Module.Length != 0) hash ^= Module.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (currentState_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(CurrentState);
            }
            if (StartStateAt != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(StartStateAt);
            }
            if (FinishStateAt != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(FinishStateAt);
            }
            if (CurrentTime != 0L)
            {
                output.WriteRawTag(32);
                output.WriteInt64(CurrentTime);
            }
            history_.WriteTo(ref output, _repeated_history_codec);
            if (HistoryCount != 0UL)
            {
                output.WriteRawTag(48);
                output.WriteUInt64(HistoryCount);
            }
            numbers_.WriteTo(ref output, _map_numbers_codec);
            if (Module.Length != 0)
            {
                output.WriteRawTag(74);
                output.WriteString(Module);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (currentState_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(CurrentState);
            }
            if (StartStateAt != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(StartStateAt);
            }
            if (FinishStateAt != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(FinishStateAt);
            }
            if (CurrentTime != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(CurrentTime);
            }
            size += history_.CalculateSize(_repeated_history_codec);
            if (HistoryCount != 0UL)
            {
                size += 1 + CodedOutputStream.ComputeUInt64Size(HistoryCount);
            }
            size += numbers_.CalculateSize(_map_numbers_codec);
            if (Module.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(Module);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(PStateKenoHistoryResponse other)
        {
            if (other == null)
            {
                return;
            }
            if (other.currentState_ != null)
            {
                if (currentState_ == null)
                {
                    CurrentState = new PKenoState();
                }
                CurrentState.MergeFrom(other.CurrentState);
            }
            if (other.StartStateAt != 0L)
            {
                StartStateAt = other.StartStateAt;
            }
            if (other.FinishStateAt != 0L)
            {
                FinishStateAt = other.FinishStateAt;
            }
            if (other.CurrentTime != 0L)
            {
                CurrentTime = other.CurrentTime;
            }
            history_.Add(other.history_);
            if (other.HistoryCount != 0UL)
            {
                HistoryCount = other.HistoryCount;
            }
            numbers_.Add(other.numbers_);
            if (other.Module.Length != 0)
            {
                Module = other.Module;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        if (currentState_ == null)
                        {
                            CurrentState = new PKenoState();
                        }
                        input.ReadMessage(CurrentState);
                        break;
                    case 16:
                        StartStateAt = input.ReadInt64();
                        break;
                    case 24:
                        FinishStateAt = input.ReadInt64();
                        break;
                    case 32:
                        CurrentTime = input.ReadInt64();
                        break;
                    case 42:
                        history_.AddEntriesFrom(ref input, _repeated_history_codec);
                        break;
                    case 48:
                        HistoryCount = input.ReadUInt64();
                        break;
                    case 66:
                        numbers_.AddEntriesFrom(ref input, _map_numbers_codec);
                        break;
                    case 74:
                        Module = input.ReadString();
                        break;
                }
            }
        }
    }
}
