/*
 * Keeps a client TCP connection that sends and receives length-prefixed messages and reconnects on
 * its own after a drop. Init or Connect queue a connect attempt onto the thread pool. On success,
 * a background reader thread polls the socket, gathers bytes in a circular buffer and passes each
 * complete frame to OnReceive. The caller must call Update regularly: it retries failed connects
 * with growing, jittered delays, notices a dead reader thread and checks socket health every 30
 * seconds. Disconnect and Dispose set flags that stop all of these paths, and _clientLock guards
 * the client and stream, which the caller, connect worker and reader all share.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using org.ElvoMex.Tools.Internal;
using Telepathy;

namespace org.ElvoMex.Internal.Transports
{
    public class NativeTcpTransport : ATcpTransport
    {
        private TcpClient _client;
        private NetworkStream _stream;
        private Thread _readerThread;

        /// <summary>
        /// Held whenever _client or _stream is replaced or closed, so Send never writes to a stream
        /// that CloseConnection is disposing at the same moment.
        /// </summary>
        private readonly object _clientLock = new object();
        /// <summary>
        /// Serializes whole Send calls so two callers cannot interleave frames in the shared
        /// _sendBuffer; it is always taken before _clientLock.
        /// </summary>
        private readonly object _sendLock = new object();
        private CancellationTokenSource _cancellationTokenSource;
        private volatile bool _disposed;
        /// <summary>
        /// Set only by Disconnect and Dispose; while it is true, IsConnected reports false, Update
        /// does nothing and the reader exits without reporting a lost connection.
        /// </summary>
        private volatile bool _userDisconnected;
        /// <summary>
        /// Means a connection is wanted; Update and the reader only start reconnects or report a
        /// loss while it is true.
        /// </summary>
        private volatile bool _shouldBeConnected;

        /// <summary>
        /// Counts failed connect attempts in a row; it selects the backoff delay and goes back to 0
        /// after a successful connect.
        /// </summary>
        private int _reconnectAttempts;
        /// <summary>
        /// MinValue makes the first delay check in CheckAndTriggerReconnect pass at once.
        /// </summary>
        private DateTime _lastReconnectAttempt = DateTime.MinValue;
        private readonly Random _jitterRandom = new Random();
        /// <summary>
        /// True while a ConnectWorker is queued or running, so at most one connect attempt runs at
        /// a time; ConnectWorker clears it in its finally block.
        /// </summary>
        private volatile bool _isReconnecting;

        // Задержки переподключения: 50, 100, 200, 500, 1000ms
        private static readonly int[] RECONNECT_BASE_DELAYS = { 50, 100, 200, 500, 1000 };

        /// <summary>
        /// Holds received bytes across reads until a full header and body have arrived, since one
        /// read can hold part of a frame or several frames.
        /// </summary>
        private readonly CircularBuffer _messageBuffer = new CircularBuffer(16384);
        private readonly byte[] _readBuffer = new byte[8192];
        private byte[] _sendBuffer = new byte[8196];

        // Таймаут подключения: 5 секунд
        private const int CONNECTION_TIMEOUT_MS = 5000;
        private const int THREAD_JOIN_TIMEOUT_MS = 2000;
        private const int READER_SLEEP_MS = 0;
        private const int KEEPALIVE_INTERVAL_MS = 30000;
        private const int POLL_TIMEOUT_MICROSECONDS = 100;
        private const int MAX_MESSAGE_SIZE = 8192;

        private DateTime _lastKeepaliveCheck = DateTime.UtcNow;

        public override void Init(
            TcpConfig config,
            Action connect,
            Action disconnect,
            Action<ArraySegment<byte>> receive
        )
        {
            // Runs before the flags are set, so the base can store the config and callbacks that
            // ConnectWorker and the reader use.
            base.Init(config, connect, disconnect, receive);

            _cancellationTokenSource = new CancellationTokenSource();
            _userDisconnected = false;
            _shouldBeConnected = true;

            TryConnect();
        }

        public override void Connect()
        {
            _userDisconnected = false;
            _shouldBeConnected = true;
            // Resets the backoff so that an explicit connect is not delayed by earlier failures.
            _reconnectAttempts = 0;
            TryConnect();
        }

        public override void Update(float time)
        {
            if (_disposed || _userDisconnected)
                return;

            var now = DateTime.UtcNow;

            // Проверка необходимости переподключения
            if (_shouldBeConnected && !IsConnected() && !_isReconnecting)
            {
                // Only starts an attempt once the backoff delay since the last attempt has passed,
                // so calling Update every frame does not flood the host with connects.
                CheckAndTriggerReconnect();
            }

            // Проверка состояния reader'а
            if (_shouldBeConnected && _readerThread != null && !_readerThread.IsAlive && !_isReconnecting)
            {
                // Catches a reader that has stopped even though a connection is still wanted, for
                // example because it returned before its finally block could report the loss.
                HandleConnectionLost();
            }

            // Периодическая проверка keepalive
            if (IsConnected())
            {
                // Health is checked at most once per 30 seconds, timed from the last check or the
                // last successful connect.
                if ((now - _lastKeepaliveCheck).TotalMilliseconds > KEEPALIVE_INTERVAL_MS)
                {
                    _lastKeepaliveCheck = now;
                    if (!IsConnectionHealthy())
                    {
                        HandleConnectionLost();
                    }
                }
            }
        }

        public override void Disconnect()
        {
            // Set before the socket is closed, so the reader sees the flag, exits its loop and
            // skips HandleConnectionLost in its finally block.
            _userDisconnected = true;
            _shouldBeConnected = false;
            _isReconnecting = false;
            _cancellationTokenSource?.Cancel();

            CloseConnection();
        }

        public override void Send(ArraySegment<byte> data)
        {
            if (_disposed || _userDisconnected)
                return;

            if (data.Array == null || data.Count == 0)
                return;
            // Oversized payloads are dropped without notice. The receiver also rejects any header
            // above MAX_MESSAGE_SIZE.
            if (data.Count > MAX_MESSAGE_SIZE)
                return;

            lock (_sendLock)
            {
                // Four extra bytes make room for the length header written ahead of the payload.
                var requiredSize = data.Count + 4;
                if (_sendBuffer.Length < requiredSize)
                {
                    var newSize = Math.Max(requiredSize, _sendBuffer.Length * 2);
                    _sendBuffer = new byte[newSize];
                }

                lock (_clientLock)
                {
                    if (_stream != null && IsConnected())
                    {
                        try
                        {
                            // Little-endian length prefix
                            var length = data.Count;
                            // Example: a payload of 300 bytes (0x12C) gives the header bytes 2C 01
                            // 00 00.
                            _sendBuffer[0] = (byte)(length & 0xFF);
                            _sendBuffer[1] = (byte)((length >> 8) & 0xFF);
                            _sendBuffer[2] = (byte)((length >> 16) & 0xFF);
                            _sendBuffer[3] = (byte)((length >> 24) & 0xFF);

                            Buffer.BlockCopy(data.Array, data.Offset, _sendBuffer, 4, length);

                            // Header and payload go out in a single Write call from one buffer, so
                            // the frame is contiguous on the stream.
                            _stream.Write(_sendBuffer, 0, 4 + length);
                            _stream.Flush();
                        }
                        catch (Exception)
                        {
                            // тихая ошибка
                        }
                    }
                }
            }
        }

        public override bool IsConnected()
        {
            if (_disposed || _userDisconnected || _client == null)
                return false;

            try
            {
                // Checks both TcpClient.Connected and the inner socket's Connected. Either can
                // throw once the client is disposed by another thread, which the catch turns into
                // false.
                return _client.Connected && _stream != null && _client.Client != null && _client.Client.Connected;
            }
            catch
            {
                return false;
            }
        }

        public override bool IsDisconnected() => !IsConnected();

        public override void Reconnect()
        {
            // Аккуратно: закрыть как есть и заново пройти весь цикл подключения
            Disconnect();
            Connect();
        }

        private bool IsConnectionHealthy()
        {
            if (!IsConnected())
                return false;

            try
            {
                var socket = _client?.Client;
                if (socket == null)
                    return false;

                // A socket that is readable but has 0 bytes available means the peer has closed
                // the connection. Poll with a timeout of 0 returns at once without blocking.
                var closedByPeer = socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0;
                return !closedByPeer && !socket.Poll(0, SelectMode.SelectError);
            }
            catch
            {
                return false;
            }
        }

        private void CheckAndTriggerReconnect()
        {
            var now = DateTime.UtcNow;

            // Attempts past the table length reuse the last entry, so the delay levels off at
            // about 1000ms.
            var attemptIndex = Math.Min(_reconnectAttempts, RECONNECT_BASE_DELAYS.Length - 1);
            var baseDelay = RECONNECT_BASE_DELAYS[attemptIndex];

            // Небольшой jitter для избежания thundering herd
            var jitter = (int)(baseDelay * 0.25 * (_jitterRandom.NextDouble() * 2 - 1));
            var delay = TimeSpan.FromMilliseconds(Math.Max(baseDelay + jitter, 10));

            if (now - _lastReconnectAttempt >= delay)
            {
                TryConnect();
            }
        }

        private void HandleConnectionLost()
        {
            if (_userDisconnected || _disposed)
                return;

            // Closing first makes IsConnected false, so the next Update goes through the backoff
            // reconnect path.
            CloseConnection();
            OnDisconnected();
        }

        private void TryConnect()
        {
            if (_disposed || _userDisconnected || !_shouldBeConnected || _isReconnecting)
                return;

            if (IsConnected())
            {
                // Already connected, so the failure count goes back to 0 and no new attempt is
                // queued.
                _reconnectAttempts = 0;
                return;
            }

            // Timestamped when the attempt is queued, so the backoff is measured from the start of
            // the attempt, not from when it fails.
            _lastReconnectAttempt = DateTime.UtcNow;
            _isReconnecting = true;

            // Подключение выполняется в ThreadPool
            ThreadPool.QueueUserWorkItem(_ => ConnectWorker());
        }

        private void ConnectWorker()
        {
            try
            {
                // Drops any earlier client and reader before a new client is made, so only one
                // reader thread owns the connection.
                CloseConnection();

                _client = new TcpClient
                {
                    NoDelay = true,
                    SendTimeout = Config.SendTimeoutMs,
                    ReceiveTimeout = Config.ReadTimeoutMs
                };

                _client.Client.SetSocketOption(
                    System.Net.Sockets.SocketOptionLevel.Socket,
                    System.Net.Sockets.SocketOptionName.KeepAlive,
                    true
                );

                // TCP_NODELAY — отключает алгоритм Нейгла
                _client.Client.SetSocketOption(
                    System.Net.Sockets.SocketOptionLevel.Tcp,
                    System.Net.Sockets.SocketOptionName.NoDelay,
                    true
                );

                // Таймаут подключения: 5 секунд
                var connectTask = _client.BeginConnect(Config.Host, Config.Port, null, null);
                // Waits up to 5 seconds. On timeout, the attempt counts as a failure and the
                // half-open client is closed before Update retries.
                var success = connectTask.AsyncWaitHandle.WaitOne(CONNECTION_TIMEOUT_MS);

                if (!success)
                {
                    _reconnectAttempts++;
                    CloseConnection();
                    return;
                }

                // EndConnect throws if the connect failed, which sends control to the catch block
                // and counts a failed attempt.
                _client.EndConnect(connectTask);

                lock (_clientLock)
                {
                    _stream = _client.GetStream();
                    _stream.ReadTimeout = Config.ReadTimeoutMs;
                    _stream.WriteTimeout = Config.SendTimeoutMs;
                }

                // Clears any partial frame left from the previous connection, so its bytes are not
                // joined onto the new stream.
                _messageBuffer.Clear();

                _readerThread = new Thread(ReaderWorker)
                {
                    Name = $"NativeTcp-Reader-{_reconnectAttempts + 1}",
                    IsBackground = true
                };
                _readerThread.Start();

                _reconnectAttempts = 0;
                _lastKeepaliveCheck = DateTime.UtcNow;

                // Runs after the reader has started, so data that arrives straight after
                // connecting is read.
                OnConnected();
            }
            catch (Exception)
            {
                _reconnectAttempts++;
                CloseConnection();
            }
            finally
            {
                _isReconnecting = false;
            }
        }


        // Event-driven reader: используем Poll для обнаружения IO, чтобы не сжигать CPU.
        private void ReaderWorker()
        {
            try
            {
                while (!_disposed && !_userDisconnected && _shouldBeConnected)
                {
                    try
                    {
                        if (!IsConnected())
                            return;

                        NetworkStream stream;
                        lock (_clientLock)
                        {
                            // Takes the stream under the lock because CloseConnection may set it
                            // to null from another thread.
                            stream = _stream;
                        }

                        if (stream == null)
                            return;

                        var socket = _client?.Client;
                        if (socket == null)
                            return;

                        // Poll с коротким таймаутом — проверка наличия данных для чтения.
                        if (socket.Poll(POLL_TIMEOUT_MICROSECONDS, SelectMode.SelectRead))
                        {
                            // Проверяем, что есть данные для чтения
                            if (socket.Available > 0)
                            {
                                // A single read takes at most 8192 bytes. Any bytes left over are
                                // read in later passes of the loop.
                                var bytesRead = stream.Read(_readBuffer, 0, _readBuffer.Length);
                                if (bytesRead > 0)
                                {
                                    _messageBuffer.Write(_readBuffer, 0, bytesRead);
                                    ProcessMessages();
                                    continue;
                                }
                            }

                            // socket.Available == 0 означает: соединение закрыто
                            // (FIN от сервера) или ошибка → останавливаем и уведомляем клиент.
                            return;
                        }

                        // Если Poll вернул false — проверяем состояние сокета
                        if (!IsConnectionHealthy())
                        {
                            return;
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }
                    catch (System.IO.IOException)
                    {
                        return;
                    }
                    catch (SocketException)
                    {
                        return;
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }
            finally
            {
                // Every exit path from the loop, whether by return or an exception, comes here. A
                // loss is reported only if the connection was still wanted.
                if (!_disposed && !_userDisconnected && _shouldBeConnected)
                {
                    HandleConnectionLost();
                }
            }
        }

        private void ProcessMessages()
        {
            while (true)
            {
                // Each pass needs at least a full 4-byte header. Fewer bytes wait for the next
                // read.
                if (_messageBuffer.AvailableToRead < 4)
                    break;

                var lengthBytes = new byte[4];
                // Peek leaves the header in the buffer, so a frame whose body has not fully
                // arrived can be checked again after more bytes come in.
                _messageBuffer.Peek(lengthBytes, 0, 4);
                var messageLength = BitConverter.ToInt32(lengthBytes, 0);

                if (messageLength < 0 || messageLength > MAX_MESSAGE_SIZE)
                {
                    // A length outside 0 to 8192 means the framing can no longer be trusted, so
                    // all buffered bytes are dropped, including any frames behind it.
                    _messageBuffer.Clear();
                    return;
                }

                var totalNeeded = 4 + messageLength;

                // Example: a header that says 10 bytes needs 14 buffered bytes; with 12 buffered,
                // the loop stops and waits for more data.
                if (_messageBuffer.AvailableToRead < totalNeeded)
                    break;

                _messageBuffer.Skip(4);

                var message = new byte[messageLength];
                _messageBuffer.Read(message, 0, messageLength);

                // Runs on the reader thread, so the receive callback runs off the caller's thread.
                OnReceive(message);
            }
        }

        private void CloseConnection()
        {
            lock (_clientLock)
            {
                try
                {
                    _stream?.Close();
                    _stream?.Dispose();
                    _stream = null;

                    _client?.Close();
                    _client?.Dispose();
                    _client = null;

                    if (_readerThread != null && _readerThread.IsAlive)
                    {
                        // When the reader itself calls this through HandleConnectionLost, it skips
                        // Join, since a thread cannot join itself. Otherwise the wait lasts up to
                        // 2 seconds, while _clientLock is still held.
                        if (_readerThread != Thread.CurrentThread)
                            _readerThread.Join(THREAD_JOIN_TIMEOUT_MS);
                        _readerThread = null;
                    }
                }
                catch (Exception)
                {
                    // Игнорируем ошибки при закрытии
                }
            }
        }

        public override void Dispose()
        {
            if (_disposed)
                return;

            // Set first, so a second Dispose call returns at once and the other paths stop before
            // the connection is closed.
            _disposed = true;

            base.Dispose();

            _shouldBeConnected = false;
            _userDisconnected = true;
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();

            CloseConnection();
        }
    }
}
