/*
 * Adapts a pooled WebSocketConnection to the ATcpTransport contract. Init builds the URL from the
 * page URL or a debug override, rents a connection from WebSocketPool when the URL changes
 * (returning the previous one) and hooks its state, message and error events. It then connects
 * unless the connection is already connected or connecting. State changes map to OnConnected and
 * OnDisconnected; incoming messages lose the optional length prefix before OnReceive, and outgoing
 * data gets it prepended. Dispose detaches and returns the connection, after which Init throws.
 */
using System;
using System.Collections;
using MikeSchweitzer.WebSocket;
using org.ElvoMex.Tools.Internal;
using UnityEngine;

namespace org.ElvoMex.Internal.Transports
{
    public class WebsocketTransport : ATcpTransport
    {
        private WebSocketConnection _ws;
        private Coroutine _reconnectCo;
        private Coroutine _disposeCo;
        /// <summary>
        /// Every event handler checks this, so callbacks arriving after Dispose are ignored.
        /// </summary>
        private bool _disposed;
        private string _url;

        public override void Init(TcpConfig config, Action connect, Action disconnect,
            Action<ArraySegment<byte>> receive)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(WebsocketTransport));
            }

            base.Init(config, connect, disconnect, receive);

            var currentUrl = CreateUrl();
            // On the first Init _url is null, so a connection is always rented. A later Init with
            // the same URL keeps the connection and reconnects only if it is neither connected nor
            // connecting.
            var urlChanged = currentUrl != _url;
            if (urlChanged)
            {
                // The old connection is unhooked and returned before a new one is rented, so the
                // handlers are never attached to two connections.
                DetachAndReturn();
                _url = currentUrl;
                Log.Debug($"Init WS = {_url}");
                _ws = WebSocketPool.Rent(_url);
                _ws.StateChanged += OnStateChanged;
                _ws.MessageReceived += OnMessageReceived;
                _ws.ErrorMessageReceived += OnErrorMessageReceived;
            }

            if (urlChanged || (_ws.State != WebSocketState.Connected && _ws.State != WebSocketState.Connecting))
            {
                Connect();
            }
        }

        public override void Connect()
        {
            if (_ws == null)
            {
                return;
            }

            _ws.DesiredConfig = new WebSocketConfig
            {
                Url = _url
            };
            Log.Debug($"WebSocket connect to {_url}");
            _ws.Connect();
        }

        private string CreateUrl()
        {
            string url = Application.absoluteURL;
            url = string.IsNullOrEmpty(Config.WebSocketDebugUrl)
                ? url
                : Config.WebSocketDebugUrl;
            url = WebHelper.GetWebSocketUrl(Config.WebSocketPath, url);
            return url;
        }

        public override void Disconnect()
        {
            if (_ws == null)
            {
                return;
            }

            Log.Debug($"WebSocket disconnect to {_ws.Url}");
            _ws.Disconnect();
        }

        public override void Reconnect()
        {
            if (_ws == null || _disposed) return;
            Log.Debug($"WebSocket reconnect to {_ws.Url}");
            StartReconnect();
        }

        public override void Send(ArraySegment<byte> data)
        {
            if (_ws == null || _disposed) return;
            if (data.Array == null) throw new ArgumentNullException(nameof(data));
            // Data sent while not connected is dropped, not queued.
            if (_ws.State != WebSocketState.Connected) return;

            // The prefix is the first InsertLenghtToPacket bytes of the Int32 count in
            // BitConverter byte order. For example, with 4 and a 300-byte payload the buffer is
            // 304 bytes and begins with the bytes of 300.
            if (Config.InsertLenghtToPacket > 0)
            {
                var lenBytes = BitConverter.GetBytes(data.Count);
                var buf = new byte[Config.InsertLenghtToPacket + data.Count];
                Buffer.BlockCopy(lenBytes, 0, buf, 0, Config.InsertLenghtToPacket);
                Buffer.BlockCopy(data.Array, data.Offset, buf, Config.InsertLenghtToPacket, data.Count);
                _ws.AddOutgoingMessage(buf);
            }
            else
            {
                // AddOutgoingMessage takes a whole array, so only a segment covering the entire
                // array is passed without copying.
                if (data.Offset == 0 && data.Count == data.Array.Length)
                {
                    _ws.AddOutgoingMessage(data.Array);
                }
                else
                {
                    var buf = new byte[data.Count];
                    Buffer.BlockCopy(data.Array, data.Offset, buf, 0, data.Count);
                    _ws.AddOutgoingMessage(buf);
                }
            }
        }

        public override bool IsConnected()
        {
            return _ws?.State == WebSocketState.Connected;
        }

        public override bool IsDisconnected()
        {
            // No connection, or one in the Invalid state, counts as disconnected.
            return _ws == null || _ws.State == WebSocketState.Disconnected || _ws.State == WebSocketState.Invalid;
        }

        public override void Update(float time)
        {
        }

        public override string GetConnectionString()
        {
            return _ws.Url;
        }

        // ---------- helpers ----------

        private void StartReconnect()
        {
            if (_ws == null)
            {
                return;
            }

            StopReconnect();
            // The coroutine runs on the connection component, so StopReconnect in DetachAndReturn
            // halts it before the connection goes back to the pool.
            _reconnectCo = _ws.StartCoroutine(ReconnectCoroutine());
        }

        private void DetachAndReturn()
        {
            if (_ws == null)
            {
                return;
            }

            StopReconnect();
            _ws.StateChanged -= OnStateChanged;
            _ws.MessageReceived -= OnMessageReceived;
            _ws.ErrorMessageReceived -= OnErrorMessageReceived;
            Log.Debug($"Return To pool = {_url}");
            WebSocketPool.Return(_url, _ws);
            _ws = null;
        }

        private void StopReconnect()
        {
            if (_ws == null) return;
            if (_reconnectCo != null)
            {
                _ws.StopCoroutine(_reconnectCo);
                _reconnectCo = null;
            }
        }

        private IEnumerator ReconnectCoroutine()
        {
            if (_ws == null || _disposed) yield break;
            // A live or connecting socket is first disconnected, and the coroutine waits for
            // Disconnected or Invalid before connecting again; otherwise it connects at once.
            var oldState = _ws.State;
            if (oldState == WebSocketState.Connected || oldState == WebSocketState.Connecting)
            {
                _ws.Disconnect();
                yield return new UnityEngine.WaitUntil(() =>
                    _ws == null ||
                    _ws.State == WebSocketState.Disconnected ||
                    _ws.State == WebSocketState.Invalid);
            }

            if (_ws == null || _disposed) yield break;
            Connect();
        }


        private void OnErrorMessageReceived(WebSocketConnection connection, string errorMessage)
        {
            if (_disposed) return;
            Log.Error($"WebSocket error: {errorMessage}");
        }

        private void OnStateChanged(WebSocketConnection connection, WebSocketState oldState, WebSocketState newState)
        {
            if (_disposed) return;
            Log.Info($"WebSocket state: {oldState} -> {newState}");

            if (newState == WebSocketState.Connected)
            {
                OnConnected();
            }
            else if (newState == WebSocketState.Disconnected)
            {
                OnDisconnected();
            }
        }

        private void OnMessageReceived(WebSocketConnection connection, WebSocketMessage message)
        {
            if (_disposed) return;
            byte[] bytes = message.Bytes;
            if (bytes == null) return;

            int prefix = Config.InsertLenghtToPacket;
            // The prefix is skipped, and a message no longer than it is dropped. With a 4-byte
            // prefix, 10 bytes give a segment at offset 4 with count 6; with no prefix, only empty
            // messages are dropped.
            if (bytes.Length <= prefix) return;

            OnReceive(new ArraySegment<byte>(bytes, prefix, bytes.Length - prefix));
        }

        public override void Dispose()
        {
            if (_disposed) return;
            // The flag is set before teardown so handlers fired during base.Dispose or the pool
            // return are ignored.
            _disposed = true;
            base.Dispose();
            DetachAndReturn();
        }
    }
}
