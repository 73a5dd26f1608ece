// Stand-in for Telepathy's Client: real TCP, each message framed by a 4-byte big-endian length;
// a background thread connects and reads frames into a queue, and Tick raises the queued
// connected, data and disconnected events on the caller's thread.
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;

namespace Telepathy
{
    public class Client
    {
        public Action OnConnected;
        public Action<ArraySegment<byte>> OnData;
        public Action OnDisconnected;

        private readonly int _maxMessageSize;
        private Connection _connection;

        public Client(int maxMessageSize)
        {
            _maxMessageSize = maxMessageSize;
        }

        public bool Connected => _connection != null && _connection.Connected;

        public void Connect(string ip, int port)
        {
            if (_connection != null && (_connection.Connecting || _connection.Connected))
                return;
            var connection = new Connection();
            _connection = connection;
            var thread = new Thread(() => Receive(connection, ip, port)) { IsBackground = true };
            thread.Start();
        }

        public void Disconnect()
        {
            var connection = _connection;
            if (connection == null || !(connection.Connecting || connection.Connected))
                return;
            connection.Connecting = false;
            connection.Connected = false;
            connection.Tcp.Close();
        }

        /// <summary>
        /// Writes the framed message on the caller's thread and blocks until the stream takes it,
        /// unlike Telepathy, which queues it for a send thread and returns at once.
        /// </summary>
        public bool Send(ArraySegment<byte> message)
        {
            var connection = _connection;
            if (connection == null || !connection.Connected || message.Count > _maxMessageSize)
                return false;
            var frame = new byte[4 + message.Count];
            BinaryPrimitives.WriteInt32BigEndian(frame, message.Count);
            Buffer.BlockCopy(message.Array, message.Offset, frame, 4, message.Count);
            try
            {
                lock (connection)
                    connection.Stream.Write(frame, 0, frame.Length);
                return true;
            }
            catch (Exception)
            {
                connection.Tcp.Close();
                return false;
            }
        }

        /// <summary>Raises up to processLimit queued events; returns how many are still queued.</summary>
        public int Tick(int processLimit, Func<bool> checkEnabled = null)
        {
            for (int i = 0; i < processLimit && _connection != null; i++)
            {
                if (checkEnabled != null && !checkEnabled())
                    break;
                if (!_connection.Events.TryDequeue(out var item))
                    break;
                switch (item.Kind)
                {
                    case EventKind.Connected:
                        OnConnected?.Invoke();
                        break;
                    case EventKind.Data:
                        OnData?.Invoke(item.Data);
                        break;
                    case EventKind.Disconnected:
                        OnDisconnected?.Invoke();
                        break;
                }
            }
            return _connection?.Events.Count ?? 0;
        }

        private void Receive(Connection connection, string ip, int port)
        {
            try
            {
                connection.Tcp.Connect(ip, port);
                connection.Tcp.NoDelay = true;
                connection.Stream = connection.Tcp.GetStream();
                connection.Connecting = false;
                connection.Connected = true;
                connection.Events.Enqueue((EventKind.Connected, default));
                var header = new byte[4];
                while (true)
                {
                    connection.Stream.ReadExactly(header, 0, 4);
                    int size = BinaryPrimitives.ReadInt32BigEndian(header);
                    if (size <= 0 || size > _maxMessageSize)
                        break;
                    var data = new byte[size];
                    connection.Stream.ReadExactly(data, 0, size);
                    // The queue grows without limit, unlike Telepathy, which disconnects once its
                    // receive queue reaches ReceiveQueueLimit.
                    connection.Events.Enqueue((EventKind.Data, new ArraySegment<byte>(data)));
                }
            }
            catch (Exception)
            {
                // refused, closed by either side, or reset: the connection ends
            }
            connection.Connecting = false;
            connection.Connected = false;
            connection.Tcp.Close();
            connection.Events.Enqueue((EventKind.Disconnected, default));
        }

        private enum EventKind
        {
            Connected,
            Data,
            Disconnected
        }

        private sealed class Connection
        {
            public readonly TcpClient Tcp = new TcpClient();
            public readonly ConcurrentQueue<(EventKind Kind, ArraySegment<byte> Data)> Events = new ConcurrentQueue<(EventKind, ArraySegment<byte>)>();
            public volatile NetworkStream Stream;
            public volatile bool Connecting = true;
            public volatile bool Connected;
        }
    }
}
