/*
 * Takes the token from the constructor instead of the base client's source, and wraps every
 * request's response stream so that an authorization error marks the bot as not registered. Values
 * and errors still pass through unchanged.
 */
using System;
using Google.Protobuf;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Tools.Internal;
using SolreTec.Common.Internal.Client;
using SolreTec.Common.Internal.Middleware;

namespace SolreTec.TestBots
{
    // A bot's TCP client: its own token and connection stats, no MAC addresses of the machine.
    public class GameClientOldBot : GameClientOld, IGameClientBot
    {
        private readonly ByteString _token;

        protected override ByteString Token => _token;

        /// <summary>
        /// This is null while no TCP client exists.
        /// </summary>
        public TcpStats TcpStats => GameTcpClient?.TcpStats;
        public bool IsNotRegister { get; private set; }

        public GameClientOldBot(DynamicModel model, ServerAddressData connection, ResponseHandler handler, MiddlewareConverter mwConverter, ByteString token)
            : base(model, connection, handler, mwConverter)
        {
            _token = token;
        }

        public override IObservable<MwResponse> Request(MwRequest req, ByteString trx = null, bool ignoreErrors = false)
        {
            // Do only observes the stream: the flag is set before the error reaches the
            // subscriber.
            return System.Reactive.Linq.Observable.Do(base.Request(req, trx, ignoreErrors), _ => { }, CheckNotRegister);
        }

        protected override void InsertMacAddresses(MwRequest req)
        {
        }

        private void CheckNotRegister(Exception e)
        {
            if (e is GameTcpException<MwResponseGameStatus> error && error.Status == MwResponseGameStatus.ErrorAuth)
            {
                // Nothing clears the flag once it is set.
                IsNotRegister = true;
            }
        }
    }
}
