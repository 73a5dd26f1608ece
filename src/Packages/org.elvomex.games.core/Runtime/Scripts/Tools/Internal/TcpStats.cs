/*
 * Collects connection statistics and renders them as text in GetAllStats: connect and disconnect
 * counts, the time of the last response, two PingHandler sets, three packet-size sets, and sent
 * and received traffic. Size samples go into a SampleWindow, a lock-guarded queue capped at
 * samplesCount that reports its average and maximum. Traffic goes into a TrafficHandler, which
 * keeps timestamped byte entries and drops the ones older than its window on every add and read.
 * Each handler locks only its own state, so a report is not one snapshot taken across all handlers
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace org.ElvoMex.Tools.Internal
{
    public class TcpStats
    {
        public int TransportConnected { get; set; }
        public int TransportDisconnected { get; set; }
        /// <summary>
        /// Starts at the construction time, so TimeWithoutResponse counts from creation until a
        /// response time is set.
        /// </summary>
        public DateTime LastResponseTime { get; set; } = DateTime.UtcNow;

        // From sending a request to its response arriving, and from asking for it (queue included).
        public PingHandler PingResponse { get; }
        public PingHandler PingComplete { get; }

        public SizeHandler RequestSizeHandler { get; }
        public SizeHandler ResponseSizeHandler { get; }
        public SizeHandler ResponseSizeNoTrxHandler { get; }

        public TrafficHandler SentTraffic { get; }
        public TrafficHandler ReceivedTraffic { get; }

        /// <summary>
        /// samplesCount caps every ping and size window; trafficWindowSeconds sets how far back
        /// Bytes and BytesPerSecond look.
        /// </summary>
        public TcpStats(int samplesCount, int trafficWindowSeconds)
        {
            PingResponse = new PingHandler(samplesCount);
            PingComplete = new PingHandler(samplesCount);
            RequestSizeHandler = new SizeHandler(samplesCount);
            ResponseSizeHandler = new SizeHandler(samplesCount);
            ResponseSizeNoTrxHandler = new SizeHandler(samplesCount);
            SentTraffic = new TrafficHandler(trafficWindowSeconds);
            ReceivedTraffic = new TrafficHandler(trafficWindowSeconds);
        }

        public string GetAllStats()
        {
            var sb = new StringBuilder();
            sb.AppendLine($"TransportConnected: {TransportConnected}");
            sb.AppendLine($"TransportDisconnected: {TransportDisconnected}");
            // The cast to long drops the fraction of a millisecond; for example, 1534.8 ms prints
            // as 1534.
            sb.AppendLine($"TimeWithoutResponse: {(long)DateTime.UtcNow.Subtract(LastResponseTime).TotalMilliseconds}");
            sb.AppendLine($"PingResponse: {PingResponse.AveragePing:N0} (max {PingResponse.MaxPing})");
            sb.AppendLine($"PingComplete: {PingComplete.AveragePing:N0} (max {PingComplete.MaxPing})");
            sb.AppendLine($"RequestSize: {RequestSizeHandler.AverageSize:N0} (max {RequestSizeHandler.MaxSize})");
            sb.AppendLine($"ResponseSize: {ResponseSizeHandler.AverageSize:N0} (max {ResponseSizeHandler.MaxSize})");
            sb.AppendLine($"ResponseNoTrxSize: {ResponseSizeNoTrxHandler.AverageSize:N0} (max {ResponseSizeNoTrxHandler.MaxSize})");
            // BytesPerSecond reads Bytes again with a second trim and lock, so the two figures can
            // come from slightly different moments.
            sb.AppendLine($"Sent: {SentTraffic.Bytes:N0} ({SentTraffic.BytesPerSecond:N0}/s), total {SentTraffic.TotalBytes:N0}");
            // Append rather than AppendLine, so the text ends without a newline.
            sb.Append($"Received: {ReceivedTraffic.Bytes:N0} ({ReceivedTraffic.BytesPerSecond:N0}/s), total {ReceivedTraffic.TotalBytes:N0}");
            return sb.ToString();
        }
    }

    // Packet sizes of the last packets, in bytes.
    public class SizeHandler
    {
        private readonly SampleWindow _samples;

        public double AverageSize => _samples.Average;
        public int MaxSize => _samples.Max;

        public SizeHandler(int maxCount)
        {
            _samples = new SampleWindow(maxCount);
        }

        public void AddSize(int size)
        {
            _samples.Add(size);
        }

        public void Reset()
        {
            _samples.Reset();
        }
    }

    // Bytes within the last window of seconds, and in all.
    public class TrafficHandler
    {
        /// <summary>
        /// Entries are kept in arrival order, so the oldest is at the head and Trim can stop at the
        /// first entry that is still inside the window.
        /// </summary>
        private readonly Queue<(DateTime time, int bytes)> _window = new Queue<(DateTime, int)>();
        private readonly TimeSpan _windowLength;
        private readonly object _lock = new object();
        /// <summary>
        /// Sum of the queued entries, kept in step by AddBytes adding and Trim subtracting the same
        /// amounts.
        /// </summary>
        private long _windowBytes;
        /// <summary>
        /// Trim never lowers this; only Reset sets it back to zero.
        /// </summary>
        private long _totalBytes;

        public long Bytes
        {
            get
            {
                lock (_lock)
                {
                    // Trims before reading, so entries that aged out since the last add are not
                    // counted even when nothing new has arrived.
                    Trim();
                    return _windowBytes;
                }
            }
        }

        /// <summary>
        /// Divides by the full window length, not by the time since the first entry; 3000 bytes in
        /// a 10 s window gives 300/s even if all of them came in the last second.
        /// </summary>
        public double BytesPerSecond => (double)Bytes / _windowLength.TotalSeconds;

        public long TotalBytes
        {
            get
            {
                lock (_lock)
                {
                    return _totalBytes;
                }
            }
        }

        public TrafficHandler(int windowSeconds)
        {
            _windowLength = TimeSpan.FromSeconds(windowSeconds);
        }

        public void AddBytes(int bytes)
        {
            lock (_lock)
            {
                _window.Enqueue((DateTime.UtcNow, bytes));
                _windowBytes += bytes;
                _totalBytes += bytes;
                Trim();
            }
        }

        public void Reset()
        {
            lock (_lock)
            {
                _window.Clear();
                _windowBytes = 0;
                _totalBytes = 0;
            }
        }

        /// <summary>
        /// Runs only under _lock. It drops entries stamped before now minus the window; with a 10 s
        /// window at t = 25 s, anything stamped before t = 15 s goes.
        /// </summary>
        private void Trim()
        {
            var from = DateTime.UtcNow - _windowLength;
            while (_window.Count > 0 && _window.Peek().time < from)
            {
                _windowBytes -= _window.Dequeue().bytes;
            }
        }
    }

    // The last values added, up to a count; written from the network thread, read from the main one.
    internal class SampleWindow
    {
        private readonly Queue<int> _values = new Queue<int>();
        /// <summary>
        /// At zero or below, each Add removes the value it just queued, so the window stays empty
        /// and reports 0.
        /// </summary>
        private readonly int _maxCount;
        private readonly object _lock = new object();

        public double Average
        {
            get
            {
                lock (_lock)
                {
                    // An empty window reports 0 instead of letting Enumerable.Average throw on a
                    // sequence with no elements.
                    return _values.Count > 0 ? _values.Average() : 0;
                }
            }
        }

        public int Max
        {
            get
            {
                lock (_lock)
                {
                    return _values.Count > 0 ? _values.Max() : 0;
                }
            }
        }

        public SampleWindow(int maxCount)
        {
            _maxCount = maxCount;
        }

        public void Add(int value)
        {
            lock (_lock)
            {
                _values.Enqueue(value);
                // One removal per add is enough because the count grows by one at a time; with
                // maxCount 3, adding 5, 7, 9, 4 leaves 7, 9, 4.
                if (_values.Count > _maxCount)
                {
                    _values.Dequeue();
                }
            }
        }

        public void Reset()
        {
            lock (_lock)
            {
                _values.Clear();
            }
        }
    }
}
