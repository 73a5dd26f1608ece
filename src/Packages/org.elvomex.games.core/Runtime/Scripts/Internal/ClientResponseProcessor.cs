/*
 * Callers register each request's holder under the id that GetRequestId reads from it.
 * ProcessResponse finds the holder by the id GetResponseId reads from the response and completes
 * it. When a timeout is set, ExpireTimedOut is polled every 100 ms and answers older requests with
 * a new RS marked by setExpiredStatus; CancelAll and Dispose instead fail every pending holder.
 * Each access to the pending map happens under one lock, and holders are completed after the lock
 * is released, so observer code never runs inside it. Both id functions must be set before the
 * first request or response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using org.ElvoMex.Tools.Internal;
using UniRx;

namespace org.ElvoMex.Internal
{
    // Pending requests by id: a response with the same id completes its request; a request without
    // a response for the timeout gets an answer marked expired. Responses come from any thread.
    public class ClientResponseProcessor<RQ, RS> where RS : new()
    {
        /// <summary>
        /// ByteString compares by content, so a response carrying a copy of the id still finds its
        /// request.
        /// </summary>
        private readonly Dictionary<ByteString, ResponseHolder<RS>> _pending = new Dictionary<ByteString, ResponseHolder<RS>>();
        private readonly object _lock = new object();
        private readonly Action<RS> _setExpiredStatus;
        private readonly TimeSpan _timeout;
        private readonly TcpStats _stats;
        private readonly IDisposable _timeoutChecker;

        public Func<RQ, ByteString> GetRequestId { private get; set; }
        public Func<RS, ByteString> GetResponseId { private get; set; }

        public int PendingCount
        {
            get
            {
                lock (_lock)
                {
                    return _pending.Count;
                }
            }
        }

        // timeout in seconds; 0 or less: requests wait for their responses without limit
        public ClientResponseProcessor(Action<RS> setExpiredStatus, float timeout, TcpStats stats)
        {
            _setExpiredStatus = setExpiredStatus;
            _timeout = TimeSpan.FromSeconds(timeout);
            _stats = stats;

            if (timeout > 0)
            {
                // Polling every 100 ms means a request can be answered as expired up to about 100
                // ms after its timeout.
                _timeoutChecker = Observable.Interval(TimeSpan.FromMilliseconds(100)).Subscribe(_ => ExpireTimedOut());
            }
        }

        public void AddRequest(RQ request, ResponseHolder<RS> holder)
        {
            lock (_lock)
            {
                // A request whose id is already pending replaces the earlier holder in the map.
                _pending[GetRequestId(request)] = holder;
            }
        }

        public void ProcessResponse(RS response)
        {
            var id = GetResponseId(response);
            ResponseHolder<RS> holder;
            lock (_lock)
            {
                // A response with an unknown id, for example one already answered, expired or
                // cancelled, is dropped.
                if (!_pending.Remove(id, out holder))
                {
                    return;
                }
            }

            // PingResponse is measured from SendTime and PingComplete from the holder's creation.
            var now = DateTime.UtcNow;
            _stats.PingResponse.AddPing(now - holder.SendTime);
            _stats.PingComplete.AddPing(now - holder.CreateTime);
            holder.SetResponse(response);
        }

        public void CancelAll(string reason)
        {
            List<ResponseHolder<RS>> holders;
            lock (_lock)
            {
                // Copying and clearing under the lock lets the errors be raised outside it; a late
                // response for these ids then finds nothing.
                holders = _pending.Values.ToList();
                _pending.Clear();
            }

            foreach (var holder in holders)
            {
                holder.SetError(new OperationCanceledException(reason));
            }
        }

        public void Dispose()
        {
            _timeoutChecker?.Dispose();
            CancelAll("Disposed");
        }

        private void ExpireTimedOut()
        {
            // A holder expires when it was created before now minus the timeout; e.g. with 5 s,
            // one created 5.1 s ago is answered and one created 4.9 s ago keeps waiting.
            var from = DateTime.UtcNow - _timeout;
            List<ResponseHolder<RS>> expired;
            lock (_lock)
            {
                // Ids are collected first because the dictionary cannot be changed while it is
                // being enumerated.
                var ids = _pending.Where(p => p.Value.CreateTime < from).Select(p => p.Key).ToList();
                expired = ids.Select(id => _pending[id]).ToList();
                ids.ForEach(id => _pending.Remove(id));
            }

            foreach (var holder in expired)
            {
                // Expiry is reported as a normal response rather than an error: a new RS is
                // stamped by setExpiredStatus and passed through OnNext.
                var response = new RS();
                _setExpiredStatus(response);
                holder.SetResponse(response);
            }
        }
    }
}
