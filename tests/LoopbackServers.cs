/*
 * Loopback servers and helpers for tests that use the network and the scene. Framed, Websocket and
 * Http each start a listener, accept connections on background tasks and hand every request to a
 * handler whose returned byte arrays become the replies; cancelling the given token stops the
 * listener. Until drives the engine loop from the test thread, so the client code makes progress
 * while the servers answer on other threads. World clears the scene and the global models before a
 * test, and DebugDataStart opens the debug scene against a loopback port and applies once the
 * token shows in the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Tests
{
    // Servers on 127.0.0.1 for the networking tests; each stops with the token it is given.
    internal static class LoopbackServers
    {
        public static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped at once so a
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Steps the frame loop (and the client's own update) until the condition holds.
        public static bool Until(Func<bool> condition, Action<float> update = null, double seconds = 10, float frame = 0.016f)
        {
            // The deadline uses wall-clock time, so with the defaults (10 s, 0.016 s frames) the
            // loop may run several hundred frames, depending on how long each step takes.
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < end)
            {
                update?.Invoke(frame);
                EngineLoop.Step(frame);
                if (condition())
                    return true;
                // A short sleep gives the server threads time to run between frames.
                Thread.Sleep(5);
            }
            // The condition is checked once more after the deadline, so a result that arrived
            // during the last sleep still counts.
            return condition();
        }

        // Messages framed with a 4-byte length; the handler turns each message into the answers.
        public static void Framed(int port, bool littleEndian, Func<byte[], IEnumerable<byte[]>> handler, CancellationToken stop)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // Stopping the listener on cancel ends the pending accept.
            stop.Register(listener.Stop);
            Task.Run(async () =>
            {
                while (!stop.IsCancellationRequested)
                {
                    var tcp = await listener.AcceptTcpClientAsync(stop);
                    _ = Task.Run(() =>
                    {
                        using (tcp)
                        using (stop.Register(tcp.Close))
                        {
                            var stream = tcp.GetStream();
                            var header = new byte[4];
                            try
                            {
                                // The loop has no exit of its own; it ends when the read fails,
                                // for example when the stream ends (EndOfStreamException is an
                                // IOException) or the socket is closed.
                                while (true)
                                {
                                    stream.ReadExactly(header, 0, 4);
                                    // The 4-byte header gives the body size in the chosen byte
                                    // order; for example, little-endian 05 00 00 00 gives a 5-byte
                                    // body.
                                    var data = new byte[Length(header, littleEndian)];
                                    stream.ReadExactly(data, 0, data.Length);
                                    foreach (var answer in handler(data))
                                    {
                                        // BitConverter uses the machine's byte order, so the
                                        // length is reversed when that differs from the wire
                                        // order.
                                        var length = BitConverter.GetBytes(answer.Length);
                                        if (littleEndian != BitConverter.IsLittleEndian)
                                            Array.Reverse(length);
                                        // Header and body go out in one write, so each answer is
                                        // sent as a whole frame.
                                        stream.Write(length.Concat(answer).ToArray());
                                    }
                                }
                            }
                            catch (IOException)
                            {
                            }
                        }
                    });
                }
            });
        }

        // Each binary websocket message is handled whole; the answers are sent back as messages.
        public static void Websocket(int port, string path, Func<byte[], IEnumerable<byte[]>> handler, CancellationToken stop)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            stop.Register(listener.Stop);
            Task.Run(async () =>
            {
                while (!stop.IsCancellationRequested)
                {
                    var context = await listener.GetContextAsync();
                    // A request that is not a websocket upgrade, or is made to another path, gets
                    // 404 while the listener keeps running.
                    if (!context.Request.IsWebSocketRequest || context.Request.Url.AbsolutePath != path)
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        continue;
                    }
                    var socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
                    _ = Task.Run(async () =>
                    {
                        // Messages larger than this 64 KiB buffer arrive in several receives,
                        // which the loop below joins in the MemoryStream until EndOfMessage.
                        var buffer = new byte[65536];
                        try
                        {
                            while (!stop.IsCancellationRequested)
                            {
                                var message = new MemoryStream();
                                WebSocketReceiveResult received;
                                do
                                {
                                    received = await socket.ReceiveAsync(buffer, stop);
                                    // A close message ends this connection's handler without
                                    // sending a close back.
                                    if (received.MessageType == WebSocketMessageType.Close)
                                        return;
                                    message.Write(buffer, 0, received.Count);
                                }
                                while (!received.EndOfMessage);
                                // Each answer goes out as one complete binary message; a handler
                                // that returns nothing sends nothing.
                                foreach (var answer in handler(message.ToArray()))
                                    await socket.SendAsync(answer, WebSocketMessageType.Binary, true, stop);
                            }
                        }
                        catch (Exception e) when (e is WebSocketException || e is OperationCanceledException)
                        {
                        }
                    });
                }
            });
        }

        // Answers each POST with the bytes the handler makes of the body.
        public static void Http(int port, Func<string, byte[], byte[]> handler, CancellationToken stop)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            stop.Register(listener.Stop);
            Task.Run(async () =>
            {
                while (!stop.IsCancellationRequested)
                {
                    var context = await listener.GetContextAsync();
                    var body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    // The handler gets the URL path and the whole body, and its bytes are the
                    // whole reply body.
                    var answer = handler(context.Request.Url.AbsolutePath, body.ToArray());
                    context.Response.ContentType = "application/octet-stream";
                    context.Response.OutputStream.Write(answer);
                    context.Response.Close();
                }
            });
        }

        private static int Length(byte[] header, bool littleEndian)
        {
            // A copy is reversed, so the caller's header buffer stays as it was read.
            var bytes = (byte[])header.Clone();
            if (littleEndian != BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }
    }
}

namespace Tests
{
    // A fresh world for a test: no objects left by another test, fresh scene and global models.
    internal static class World
    {
        public static void Reset()
        {
            // Passing true includes inactive objects, and each object with no parent is destroyed
            // together with its children, so nothing from an earlier test stays in the scene.
            foreach (var root in UnityEngine.Object.FindObjectsOfType<UnityEngine.Transform>(true))
            {
                if (root != null && root.parent == null)
                    UnityEngine.Object.DestroyImmediate(root.gameObject);
            }
            // New models, no main state machine and startup flags set to false give each test the
            // same starting state.
            org.ElvoMex.Core.Settings.Model = new org.ElvoMex.Core.Model.SimpleModel();
            org.ElvoMex.Core.Settings.Fsm = null;
            org.ElvoMex.Core.Settings.GlobalModel = new org.ElvoMex.Core.Model.SimpleModel();
            SolreTec.Startup.IsLightInitialized = false;
            SolreTec.Startup.IsInitializedAll = false;
        }
    }

    // The crash game over the web protocol as the web build opens it: the debug scene, then its
    // Apply with the debug billing's token (which the test's server has paired).
    internal static class DebugDataStart
    {
        public const string Token = "00112233445566778899AABBCCDDEEFF";

        public static void Apply(int port)
        {
            // The base URL is given as a command-line argument that points at the test's loopback
            // port before the scene that uses it loads.
            org.ElvoMex.Tools.CommandLineArgs.SetArgs(new[] { "-base_url", $"http://127.0.0.1:{port}/" });
            Host.Scenes.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene("DebugData");
            // Apply once the billing's rows fill the tokens' list.
            Xunit.Assert.True(LoopbackServers.Until(() => UnityEngine.Object.FindObjectsOfType<TMPro.TMP_Dropdown>()
                .Any(d => d.name == "_tokensDropdown" && d.options.Any(o => o.text.StartsWith(Token))), seconds: 30, frame: 0.02f));
            // The wait above must succeed first, so Apply is clicked only when the token is in the
            // dropdown.
            Host.Program.Click("_applyButton");
        }
    }
}
