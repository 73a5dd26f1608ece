/*
 * Networking tests that check request and answer matching, transports, packet packing and the web
 * converters against loopback servers. AnswerInPairs holds requests until two have arrived and
 * then sends one push with no trx and both answers in reverse order, so a client passes only when
 * it matches answers by trx and not by arrival order, and gives the push to its receive callback.
 * The TCP and websocket tests use that handler with different framing, the packing test checks
 * when gzip is used, and the web tests check the posted module request and the converters' status
 * and balance mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Google.Protobuf;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Internal;
using org.ElvoMex.Internal.Tools;
using org.ElvoMex.Internal.Transports;
using org.ElvoMex.Tools.Internal;
using org.ElvoMex.Tools.Internal.Proto.PHttp;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Internal.Proto.GalleNo;
using SolreTec.WebInternal;
using Xunit;
using ZalmeNo.Internal.Proto.Stellar;

namespace Tests
{
    public class NetworkTests
    {
        /// <summary>
        /// Requester taking the trx from requests and answers, marking expired answers as Error,
        /// and sending no ping; Send makes the protected ObservableSend available to the tests.
        /// </summary>
        private sealed class Requester : ClientRequester<PClientRequest, PClientResponse>
        {
            public Requester(IPacketPacker<PClientRequest> packer, IPacketUnPacker<PClientResponse> unpacker, ATcpTransport transport)
                : base(packer, unpacker, transport)
            {
            }

            protected override ByteString GetTrx(PClientRequest request) => request.Trx;

            protected override ByteString GetTrx(PClientResponse response) => response.Trx;

            protected override void SetExpiredStatus(PClientResponse response) => response.Status = PStatus.Error;

            protected override PClientRequest PingRequest => null;

            public IObservable<PClientResponse> Send(PClientRequest request) => ObservableSend(request);
        }

        // Holds requests until two have come, then pushes an event without trx and answers them in reverse order.
        private static Func<byte[], IEnumerable<byte[]>> AnswerInPairs(Func<byte[], PClientRequest> read, Func<PClientResponse, byte[]> write)
        {
            // One list is shared by every connection to the server, and the lock is needed because
            // connection handlers run on pool threads.
            var held = new List<PClientRequest>();
            return data =>
            {
                lock (held)
                {
                    held.Add(read(data));
                    // The first request gets no reply, so its answer can only come after the
                    // second, which forces the answers out of order.
                    if (held.Count < 2)
                        return new byte[0][];
                    // The push comes first and has no Trx, so it can match no pending request and
                    // must go to the receive callback.
                    var answers = new List<PClientResponse> { new PClientResponse { Status = PStatus.Ok, StatusDescription = "push" } };
                    // Reversed, request 2 is answered before request 1; matching by arrival order
                    // would give each subscriber the other's answer.
                    answers.AddRange(Enumerable.Reverse(held).Select(r => new PClientResponse { Trx = r.Trx, Status = PStatus.Ok, StatusDescription = "answer " + r.Referrer }));
                    held.Clear();
                    return answers.Select(write).ToList();
                }
            };
        }

        private static PClientRequest FromEnvelope(byte[] data)
        {
            var packet = PHTTPPacket.Parser.ParseFrom(data);
            // The payload is gunzipped only when the envelope is marked Gzip.
            return PClientRequest.Parser.ParseFrom(packet.Compression == PHTTPCompressionType.Gzip ? InternalUtils.Decompress(packet.Payload) : packet.Payload.ToByteArray());
        }

        /// <summary>
        /// Answers go back in an envelope with no compression set.
        /// </summary>
        private static byte[] ToEnvelope(IMessage message) => new PHTTPPacket { Payload = message.ToByteString() }.ToByteArray();

        private static void ExchangeTwoRequestsAndAPush(Requester requester, TcpConfig config)
        {
            var pushes = new List<PClientResponse>();
            requester.OnReceive = pushes.Add;
            requester.Init(config, log4net.LogManager.GetLogger("Tests"));
            // The requester is updated every frame so it can connect before anything is sent.
            Assert.True(LoopbackServers.Until(requester.IsConnected, requester.Update));

            PClientResponse first = null, second = null;
            var trx = InternalUtils.CreateTrx();
            requester.Send(new PClientRequest { Trx = trx, Referrer = 1 }).Subscribe(r => first = r);
            requester.Send(new PClientRequest { Trx = InternalUtils.CreateTrx(), Referrer = 2 }).Subscribe(r => second = r);

            // Both answers and exactly one push must arrive; the asserts then check that each
            // subscriber got the answer naming its own Referrer.
            Assert.True(LoopbackServers.Until(() => first != null && second != null && pushes.Count == 1, requester.Update));
            Assert.Equal("answer 1", first.StatusDescription);
            Assert.Equal(trx, first.Trx);
            Assert.Equal("answer 2", second.StatusDescription);
            Assert.Equal("push", pushes.Single().StatusDescription);
            requester.Dispose();
        }

        [Fact]
        public void GameTcpClientMatchesAnswersByTrxAndHandsPushesOn()
        {
            World.Reset();
            using var stop = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var port = LoopbackServers.FreePort();
            // The server reads little-endian length frames that hold a packet envelope each, as
            // the TCP client is expected to send them.
            LoopbackServers.Framed(port, true, AnswerInPairs(FromEnvelope, ToEnvelope), stop.Token);
            IGameTcpClient<MwRequest, MwResponse> client = new GameTcpClient(() => null, () => new MiddlewareConverter());
            var pushes = new List<MwResponse>();
            // Answers with no waiting request (here the push) are expected to arrive through this
            // callback.
            client.OnReceiveResponse = pushes.Add;
            client.Init(new TcpConfig { Host = "127.0.0.1", Port = port }, log4net.LogManager.GetLogger("Tests"));
            Assert.True(LoopbackServers.Until(client.IsConnected, client.Update));

            MwResponse first = null, second = null;
            var trx = InternalUtils.CreateTrx();
            client.Send(new MwRequest { Trx = trx, Referrer = 1 }).Subscribe(r => first = r);
            client.Send(new MwRequest { Trx = InternalUtils.CreateTrx(), Referrer = 2 }).Subscribe(r => second = r);

            Assert.True(LoopbackServers.Until(() => first != null && second != null && pushes.Count == 1, client.Update));
            Assert.Equal("answer 1", first.StatusDescription);
            Assert.Equal(trx, first.Trx);
            Assert.Equal(MwResponseGameStatus.Ok, first.Status);
            Assert.Equal("answer 2", second.StatusDescription);
            Assert.Equal("push", pushes.Single().StatusDescription);
            client.Dispose();
        }

        [Fact]
        public void WebsocketTransportCarriesTheExchange()
        {
            using var stop = new CancellationTokenSource(TimeSpan.FromSeconds(40));
            var port = LoopbackServers.FreePort();
            // Each message starts with a 4-byte length in the machine's byte order and then the
            // protobuf bytes, both ways, to match InsertLenghtToPacket = 4 in the config below.
            LoopbackServers.Websocket(port, "/ws",
                AnswerInPairs(data => PClientRequest.Parser.ParseFrom(data, 4, BitConverter.ToInt32(data, 0)),
                    message => BitConverter.GetBytes(message.CalculateSize()).Concat(message.ToByteArray()).ToArray()),
                stop.Token);
            ExchangeTwoRequestsAndAPush(
                new Requester(new SimplePacker<PClientRequest>(), new SimpleUnPacker<PClientResponse>(), new WebsocketTransport()),
                new TcpConfig { WebSocketDebugUrl = $"http://127.0.0.1:{port}", WebSocketPath = "/ws", InsertLenghtToPacket = 4 });
        }

        [Fact]
        public void PacketsRoundTripAndAreCompressedAboveTheSizeSetting()
        {
            // With compression on and a limit of 200, the small request stays plain while the big
            // one is gzipped.
            Settings.GlobalModel.Set("Compression", true);
            Settings.GlobalModel.Set("CompressionSize", 200);
            var small = new PClientRequest { Trx = InternalUtils.CreateTrx(), Referrer = 5 };
            // 2000 zero bytes compress well, which the size check below relies on (the packed
            // result is under 500 bytes).
            var big = new PClientRequest { Trx = InternalUtils.CreateTrx(), Token = ByteString.CopyFrom(new byte[2000]) };

            var smallPacked = new PacketPacker<PClientRequest>().Pack(small);
            var bigPacked = new PacketPacker<PClientRequest>().Pack(big);

            Assert.NotEqual(PHTTPCompressionType.Gzip, PHTTPPacket.Parser.ParseFrom(smallPacked.Array, smallPacked.Offset, smallPacked.Count).Compression);
            Assert.Equal(PHTTPCompressionType.Gzip, PHTTPPacket.Parser.ParseFrom(bigPacked.Array, bigPacked.Offset, bigPacked.Count).Compression);
            Assert.True(bigPacked.Count < 500);
            // Both packets must unpack to requests equal to the originals, whether or not they
            // were compressed.
            Assert.Equal(small, new PacketUnPacker<PClientRequest>().Unpack(smallPacked));
            Assert.Equal(big, new PacketUnPacker<PClientRequest>().Unpack(bigPacked));
            // With compression off, even the big request is packed without gzip; the flag is left
            // false after the test.
            Settings.GlobalModel.Set("Compression", false);
            var plain = new PacketPacker<PClientRequest>().Pack(big);
            Assert.NotEqual(PHTTPCompressionType.Gzip, PHTTPPacket.Parser.ParseFrom(plain.Array, plain.Offset, plain.Count).Compression);
        }

        [Fact]
        public void WebClientPostsTheModuleRequestAndConvertsTheAnswer()
        {
            World.Reset();
            using var stop = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            var port = LoopbackServers.FreePort();
            string path = null;
            PWebModuleRequest posted = null;
            LoopbackServers.Http(port, (p, body) =>
            {
                // Calls to the events path get an empty reply and are not recorded, so path and
                // posted hold the module call.
                if (p.StartsWith("/v1/events/"))
                    return new byte[0];
                path = p;
                posted = PWebModuleRequest.Parser.ParseFrom(body);
                var answer = new PWebModuleResponse { Trx = posted.Trx, Code = 200, Pin = "4711" };
                // One balance at place 1 of 2500 FUN, which the converter and handler below are
                // expected to turn into player 1's balance and currency.
                answer.MultiHandBalances = new PWebMultiHandBalance { Balances = { new PWebBalance { Place = 1, Credits = 2500, Currency = "FUN" } } };
                return answer.ToByteArray();
            }, stop.Token);
            var converter = new MiddlewareWebConverter();
            var request = converter.ToRequest(new MwRequest { Trx = InternalUtils.CreateTrx() });
            var client = new WebGameClientModule("token-1", _ => { }, $"http://127.0.0.1:{port}");

            PWebModuleResponse raw = null;
            // The first name picks the URL path (/v1/api/demobill/piggy) and the second is sent as
            // the request's Game field.
            client.Request(request, "piggy", "piggy_1").Subscribe(r => raw = r);
            Assert.True(LoopbackServers.Until(() => raw != null, client.Update));
            client.Dispose();

            Assert.Equal("/v1/api/demobill/piggy", path);
            Assert.Equal("token-1", posted.Token);
            Assert.Equal("piggy_1", posted.Game);
            var response = converter.ToResponse(raw, request);
            Assert.Equal(MwResponseGameStatus.Ok, response.Status);
            Assert.Equal("4711", response.Pin);
            Assert.Equal(2500ul, response.Balances.Single().Value);
            var model = new SimpleModel();
            // The handler writes the balance to both P1BalanceReal and P1Balance and the currency
            // to P1Currency.
            new ResponseHandler(model, true).ResponseHandle(response);
            Assert.Equal(2500, model.GetLong("P1BalanceReal"));
            Assert.Equal(2500, model.GetLong("P1Balance"));
            Assert.Equal("FUN", model.GetString("P1Currency"));
        }

        [Fact]
        public void WebErrorTextsMapToTheirStatuses()
        {
            var converter = new MiddlewareWebConverterRocket();
            // Builds a web response with a new trx for each call and returns only the status it
            // converts to.
            MwResponseGameStatus StatusOf(uint code, string error) =>
                converter.ToResponse(new PWebModuleResponse { Trx = Guid.NewGuid().ToString(), Code = code, Error = error }).Status;

            // Under code 400 the error text picks the status, and an unknown text gives plain
            // Error; the same known text under 502 also gives Error, and 200 gives Ok.
            Assert.Equal(MwResponseGameStatus.ErrorWrongState, StatusOf(400, "wrong phase for action"));
            Assert.Equal(MwResponseGameStatus.ErrorMoreOneBet, StatusOf(400, "bet already placed on this place"));
            Assert.Equal(MwResponseGameStatus.ErrorWrongBetState, StatusOf(400, "no bet placed on this place"));
            Assert.Equal(MwResponseGameStatus.Error, StatusOf(400, "something else"));
            Assert.Equal(MwResponseGameStatus.Error, StatusOf(502, "no bet placed on this place"));
            Assert.Equal(MwResponseGameStatus.Ok, StatusOf(200, ""));
        }
    }
}
