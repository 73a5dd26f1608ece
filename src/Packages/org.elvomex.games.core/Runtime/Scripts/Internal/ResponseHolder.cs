/*
 * Wraps one observer and the request's timestamps. SetResponse delivers one value and completes,
 * and SetError fails the observer; both set IsDone, which is volatile so checks from other threads
 * see it.
 */
using System;

namespace org.ElvoMex.Internal
{
    // The subscriber waiting for one request's response.
    public class ResponseHolder<T>
    {
        private readonly IObserver<T> _observer;
        private volatile bool _isDone;

        public DateTime CreateTime { get; } = DateTime.UtcNow;
        public DateTime SendTime { get; set; }
        public bool IsDone => _isDone;

        public ResponseHolder(IObserver<T> observer)
        {
            _observer = observer;
        }

        public void SetResponse(T response)
        {
            _isDone = true;
            _observer.OnNext(response);
            _observer.OnCompleted();
        }

        public void SetError(Exception error)
        {
            _isDone = true;
            _observer.OnError(error);
        }
    }
}
