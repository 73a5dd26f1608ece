// Stand-in for UniRx.Toolkit's ObjectPool<T>: a queue of inactive components, activated on Rent
// and deactivated on Return.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx.Toolkit
{
    public abstract class ObjectPool<T> : IDisposable where T : Component
    {
        private readonly Queue<T> _pool = new Queue<T>();
        private bool _disposed;

        public int Count => _pool.Count;

        protected abstract T CreateInstance();

        protected virtual void OnBeforeRent(T instance) => instance.gameObject.SetActive(true);

        protected virtual void OnBeforeReturn(T instance) => instance.gameObject.SetActive(false);

        protected virtual void OnClear(T instance)
        {
            if (instance != null && instance.gameObject != null)
                UnityEngine.Object.Destroy(instance.gameObject);
        }

        public T Rent()
        {
            if (_disposed)
                throw new ObjectDisposedException("ObjectPool was already disposed.");
            var instance = _pool.Count > 0 ? _pool.Dequeue() : CreateInstance();
            OnBeforeRent(instance);
            return instance;
        }

        public void Return(T instance)
        {
            if (_disposed)
                throw new ObjectDisposedException("ObjectPool was already disposed.");
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));
            // No pool-size check comes before this: UniRx's Return throws
            // InvalidOperationException once the count would reach MaxPoolCount (int.MaxValue
            // unless overridden), while this stub enqueues without a limit.
            OnBeforeReturn(instance);
            _pool.Enqueue(instance);
        }

        public void Clear(bool callOnBeforeRent = false)
        {
            while (_pool.Count > 0)
            {
                var instance = _pool.Dequeue();
                if (callOnBeforeRent)
                    OnBeforeRent(instance);
                OnClear(instance);
            }
        }

        // Cold, as in UniRx: at subscription it fills the pool up to preloadCount at once (UniRx
        // spreads this over frames, threshold instances a frame), then sends Unit and completes.
        public IObservable<Unit> PreloadAsync(int preloadCount, int threshold)
        {
            return Observable.Defer(() =>
            {
                while (Count < preloadCount)
                    Return(CreateInstance());
                return Observable.Return(Unit.Default);
            });
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            Clear();
            _disposed = true;
        }
    }
}
