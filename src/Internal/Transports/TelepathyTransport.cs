/*
 * Implements the transport on a Telepathy Client. Init builds a fresh client wired to the base
 * event methods and connects, Update ticks it, and Reconnect simply connects again. Received data
 * is copied before being passed on. The file also defines CircularBuffer, a lock-guarded byte ring
 * buffer that grows on demand and supports reading, peeking and skipping.
 */
using System;
using org.ElvoMex.Tools.Internal;
using Telepathy;
using UnityEngine;

namespace org.ElvoMex.Internal.Transports
{
    /// <summary>
    /// Byte FIFO over an array with wrapping read and write positions. _count distinguishes a full
    /// buffer from an empty one, since both can have _readPos equal to _writePos. Every public
    /// member except the constructor takes the same lock.
    /// </summary>
    internal class CircularBuffer
    {
        private byte[] _buffer;
        private int _capacity;
        private int _readPos;
        private int _writePos;
        private int _count;
        private readonly object _lock = new object();

        public CircularBuffer(int initialCapacity)
        {
            _capacity = initialCapacity;
            _buffer = new byte[initialCapacity];
        }

        public int AvailableToRead
        {
            get
            {
                lock (_lock)
                {
                    return _count;
                }
            }
        }

        public int AvailableToWrite
        {
            get
            {
                lock (_lock)
                {
                    return _capacity - _count;
                }
            }
        }

        public void Write(byte[] data, int offset, int count)
        {
            if (data == null || count <= 0)
                return;

            lock (_lock)
            {
                // AvailableToWrite takes the lock again, which works because Monitor locks are
                // reentrant on the same thread.
                if (count > AvailableToWrite)
                {
                    ExpandBuffer(count);
                }

                // Otherwise the data is split at the end of the array. With capacity 8 and
                // _writePos 6, writing 4 bytes puts 2 at 6..7 and 2 at 0..1, leaving _writePos at
                // 2.
                if (_writePos + count <= _capacity)
                {
                    Buffer.BlockCopy(data, offset, _buffer, _writePos, count);
                    _writePos = (_writePos + count) % _capacity;
                }
                else
                {
                    var firstPart = _capacity - _writePos;
                    Buffer.BlockCopy(data, offset, _buffer, _writePos, firstPart);
                    Buffer.BlockCopy(data, offset + firstPart, _buffer, 0, count - firstPart);
                    _writePos = count - firstPart;
                }

                _count += count;
            }
        }

        public int Read(byte[] data, int offset, int count)
        {
            if (data == null || count <= 0)
                return 0;

            lock (_lock)
            {
                // Reads at most what is stored and returns the number of bytes actually copied.
                int toRead = Math.Min(count, _count);

                if (_readPos + toRead <= _capacity)
                {
                    Buffer.BlockCopy(_buffer, _readPos, data, offset, toRead);
                    _readPos = (_readPos + toRead) % _capacity;
                }
                else
                {
                    var firstPart = _capacity - _readPos;
                    Buffer.BlockCopy(_buffer, _readPos, data, offset, firstPart);
                    Buffer.BlockCopy(_buffer, 0, data, offset + firstPart, toRead - firstPart);
                    _readPos = toRead - firstPart;
                }

                _count -= toRead;
                return toRead;
            }
        }

        /// <summary>
        /// Copies like Read but leaves _readPos and _count unchanged. It does not return how many
        /// bytes it copied, which is min(count, AvailableToRead).
        /// </summary>
        public void Peek(byte[] data, int offset, int count)
        {
            if (data == null || count <= 0)
                return;

            lock (_lock)
            {
                var toRead = Math.Min(count, _count);
                var localReadPos = _readPos;

                if (localReadPos + toRead <= _capacity)
                {
                    Buffer.BlockCopy(_buffer, localReadPos, data, offset, toRead);
                }
                else
                {
                    var firstPart = _capacity - localReadPos;
                    Buffer.BlockCopy(_buffer, localReadPos, data, offset, firstPart);
                    Buffer.BlockCopy(_buffer, 0, data, offset + firstPart, toRead - firstPart);
                }
            }
        }

        /// <summary>
        /// Discards up to count bytes without copying them, clamped to what is stored.
        /// </summary>
        public void Skip(int count)
        {
            lock (_lock)
            {
                var toSkip = Math.Min(count, _count);
                _readPos = (_readPos + toSkip) % _capacity;
                _count -= toSkip;
            }
        }

        /// <summary>
        /// Resets only the positions and count; the array and its capacity are kept.
        /// </summary>
        public void Clear()
        {
            lock (_lock)
            {
                _readPos = 0;
                _writePos = 0;
                _count = 0;
            }
        }

        /// <summary>
        /// Grows to the larger of double the capacity and the capacity plus the whole count being
        /// written, then moves the data to the start. With capacity 8, _readPos 6 and _count 4,
        /// writing 6 gives max(16, 14) = 16; bytes 6..7 then 0..1 land at 0..3, and _writePos
        /// becomes 4.
        /// </summary>
        private void ExpandBuffer(int additionalCapacity)
        {
            var newCapacity = Math.Max(_capacity * 2, _capacity + additionalCapacity);
            var newBuffer = new byte[newCapacity];

            if (_count > 0)
            {
                if (_readPos + _count <= _capacity)
                {
                    Buffer.BlockCopy(_buffer, _readPos, newBuffer, 0, _count);
                }
                else
                {
                    var firstPart = _capacity - _readPos;
                    Buffer.BlockCopy(_buffer, _readPos, newBuffer, 0, firstPart);
                    Buffer.BlockCopy(_buffer, 0, newBuffer, firstPart, _count - firstPart);
                }
            }

            _buffer = newBuffer;
            _capacity = newCapacity;
            _readPos = 0;
            _writePos = _count;
        }
    }

    public class TelepathyTransport : ATcpTransport
    {
        private Client _telepathyClient;
        private float _transportUpdateTimer;

        public override void Init(TcpConfig config, Action connect, Action disconnect, Action<ArraySegment<byte>> receive)
        {
            base.Init(config, connect, disconnect, receive);

            // Detaches and disconnects any client left from an earlier Init before a new one is
            // created, so its events cannot reach the new callbacks.
            DisposeTransport();
            // 16 * 1024 = 16384 is passed to the Telepathy client as its maximum message size.
            _telepathyClient = new Client(16 * 1024)
            {
                OnConnected = OnConnected,
                OnData = OnReceiveTelepathy,
                OnDisconnected = OnDisconnected
            };
            // Connecting starts immediately on Init.
            Connect();
        }

        public override void Connect()
        {
            Log.Info("Connecting");

            _telepathyClient.Connect(Config.Host, Config.Port);
        }

        public override void Update(float time)
        {
            // Tick(100) processes at most 100 queued client events per call. The Telepathy
            // callbacks, and with them ClientRequester's handlers, run here on the caller's
            // thread.
            _telepathyClient?.Tick(100);
        }

        public override void Disconnect()
        {
            Log.Info("Disconnecting");

            _telepathyClient.Disconnect();
        }

        public override void Send(ArraySegment<byte> data)
        {
            _telepathyClient.Send(data);
        }

        /// <summary>
        /// Returns false before Init and after disposal, when no client exists.
        /// </summary>
        public override bool IsConnected() => _telepathyClient?.Connected ?? false;

        public override bool IsDisconnected() => !IsConnected();

        /// <summary>
        /// Calls Connect again on the existing client rather than building a new one.
        /// </summary>
        public override void Reconnect()
        {
            Connect();
        }

        public override void Dispose()
        {
            Log.Error("DISPOSE");

            base.Dispose();

            DisposeTransport();
        }

        /// <summary>
        /// The callbacks are removed before Disconnect, so the resulting disconnect does not reach
        /// OnDisconnected or the requester's reconnect logic.
        /// </summary>
        private void DisposeTransport()
        {
            if (_telepathyClient != null)
            {
                Log.Error("Dispose transport (+disconnect)");

                _telepathyClient.OnConnected = null;
                _telepathyClient.OnData = null;
                _telepathyClient.OnDisconnected = null;
                _telepathyClient.Disconnect();
            }

            _telepathyClient = null;
        }

        /// <summary>
        /// ToArray copies the segment into a new array, which converts implicitly to the
        /// ArraySegment that OnReceive expects. The data passed on is therefore not the client's
        /// own buffer.
        /// </summary>
        private void OnReceiveTelepathy(ArraySegment<byte> data)
        {
            OnReceive(data.ToArray());
        }
    }
}
