// Stand-in for MikeSchweitzer.WebSocket's WebSocketConnection: a real websocket on
// System.Net.WebSockets.ClientWebSocket. Connecting, receiving and sending run on tasks; state
// changes, received messages and errors are queued and raised from Update on the main thread.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using UnityEngine;

namespace MikeSchweitzer.WebSocket
{
    public class WebSocketConnection : MonoBehaviour
    {
        private static readonly TimeSpan CloseTimeout = TimeSpan.FromSeconds(5);

        private readonly ConcurrentQueue<Action> _queued = new ConcurrentQueue<Action>();
        private Session _session;

        public event Action<WebSocketConnection, WebSocketState, WebSocketState> StateChanged;

        public event Action<WebSocketConnection, WebSocketMessage> MessageReceived;

        public event Action<WebSocketConnection, string> ErrorMessageReceived;

        public WebSocketConfig DesiredConfig { get; set; }

        public string Url => DesiredConfig?.Url;

        public WebSocketState State { get; private set; }

        /// <summary>Opens a connection to DesiredConfig.Url, closing the current one first.</summary>
        public void Connect()
        {
            Disconnect();
            var session = new Session();
            var url = Url;
            _session = session;
            SetState(WebSocketState.Connecting);
            Task.Run(() => Run(session, url));
        }

        public void Disconnect()
        {
            if (_session == null)
                return;
            _session.Close();
            _session = null;
            SetState(WebSocketState.Disconnected);
        }

        public void AddOutgoingMessage(byte[] data)
        {
            _session?.Outgoing.Writer.TryWrite(data);
        }

        private void Update()
        {
            while (_queued.TryDequeue(out var action))
                action();
        }

        private void OnDestroy()
        {
            _session?.Close();
            _session = null;
        }

        private void SetState(WebSocketState state)
        {
            var old = State;
            State = state;
            _queued.Enqueue(() => StateChanged?.Invoke(this, old, state));
        }

        // Queues work for Update that applies only while the session is still the current one.
        private void Post(Session session, Action action)
        {
            _queued.Enqueue(() =>
            {
                if (_session == session)
                    action();
            });
        }

        private async Task Run(Session session, string url)
        {
            string error = null;
            try
            {
                await session.Socket.ConnectAsync(new Uri(url), session.Cancel.Token);
                Post(session, () => SetState(WebSocketState.Connected));
                var sending = Send(session);
                await Receive(session);
                session.Outgoing.Writer.TryComplete();
                await sending;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            session.Cancel.Cancel();
            session.Socket.Dispose();
            Post(session, () =>
            {
                _session = null;
                if (error != null)
                    ErrorMessageReceived?.Invoke(this, error);
                SetState(WebSocketState.Disconnected);
            });
        }

        // Reads messages until the server closes.
        private async Task Receive(Session session)
        {
            var buffer = new byte[8192];
            var message = new MemoryStream();
            while (true)
            {
                var result = await session.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), session.Cancel.Token);
                if (result.MessageType == WebSocketMessageType.Close)
                    return;
                message.Write(buffer, 0, result.Count);
                if (!result.EndOfMessage)
                    continue;
                var received = new WebSocketMessage(message.ToArray());
                message.SetLength(0);
                Post(session, () => MessageReceived?.Invoke(this, received));
            }
        }

        // Sends the outgoing messages in order; once the queue is closed, sends the close frame.
        private static async Task Send(Session session)
        {
            try
            {
                var reader = session.Outgoing.Reader;
                while (await reader.WaitToReadAsync(session.Cancel.Token))
                {
                    while (reader.TryRead(out var data))
                        await session.Socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Binary, true, session.Cancel.Token);
                }
                await session.Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, session.Cancel.Token);
            }
            catch (Exception)
            {
                session.Socket.Abort();
            }
        }

        private sealed class Session
        {
            public readonly ClientWebSocket Socket = new ClientWebSocket();
            public readonly CancellationTokenSource Cancel = new CancellationTokenSource();
            public readonly Channel<byte[]> Outgoing = Channel.CreateUnbounded<byte[]>();

            // Ends the connection with a close handshake, aborted if it takes too long.
            public void Close()
            {
                Outgoing.Writer.TryComplete();
                Cancel.CancelAfter(CloseTimeout);
            }
        }
    }
}
