/*
 * Pools Unity components by prefab. GameObjectPool instantiates its prefab under a parent and
 * disposes pooled items that implement IDisposable when they come back. PoolObjectList keeps one
 * such pool per key and creates it on the first Rent for that key, using the prefab the supplied
 * getter returns. Rent and Return must use the same key, because Return only looks up a pool that
 * already exists.
 */
using System;
using System.Collections.Generic;
using UniRx.Toolkit;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SolreTec.ObjectPool {
    public class GameObjectPool<T> : ObjectPool<T> where T : Component {
        protected Transform _parent;
        protected T _prefab;

        public GameObjectPool() { }
        public GameObjectPool(T prefab, Transform parent) : this() { Init(prefab, parent); }

        /// <summary>
        /// Can be called after the parameterless constructor; instances created earlier keep their
        /// old prefab and parent.
        /// </summary>
        public void Init(T prefab, Transform parent) {
            _parent = parent;
            _prefab = prefab;
        }

        protected override T CreateInstance() {
            // With no prefab set, the pool yields null instead of instantiating, so callers of
            // Rent must handle null.
            return _prefab != null ? Object.Instantiate(_prefab, _parent) : null;
        }
        
        /// <summary>
        /// Disposes the instance before the base return handling runs, so an IDisposable component
        /// releases its state each time it goes back to the pool.
        /// </summary>
        protected override void OnBeforeReturn(T instance) {
            (instance as IDisposable)?.Dispose();
            base.OnBeforeReturn(instance);
        }
    }


    public class PoolObjectList<TKey, TPoolable> where TPoolable : Component {
        private readonly Dictionary<TKey, GameObjectPool<TPoolable>> _pools;
        private readonly Func<TKey, TPoolable> _prefabGetter;
        private readonly Transform _parent;

        public PoolObjectList(Transform parent, Func<TKey, TPoolable> prefabGetter) {
            _pools = new Dictionary<TKey, GameObjectPool<TPoolable>>();
            _parent = parent;
            _prefabGetter = prefabGetter;
        }

        public TPoolable Rent(TKey key) {
            // The prefab getter runs once per key, and its result is stored in that key's pool
            // even when it is null.
            if (!_pools.TryGetValue(key, out var pool)) {
                pool = _pools[key] = new GameObjectPool<TPoolable>();
                pool.Init(_prefabGetter(key), _parent);
            }

            var item = pool?.Rent();
            // This uses Unity's object truth test, so a null or destroyed item, or a missing
            // parent, skips reparenting.
            if (item && _parent) item.transform.SetParent(_parent);
            return item;
        }

        public TPoolable Rent(TKey key, Transform needParent) {
            if (!_pools.TryGetValue(key, out var pool)) {
                pool = _pools[key] = new GameObjectPool<TPoolable>();
                pool.Init(_prefabGetter(key), _parent);
            }

            var item = pool?.Rent();
            // Moves the item under the caller's parent; the pool's own parent is used only when
            // instantiating.
            if (item && needParent) item.transform.SetParent(needParent);
            return item;
        }

        public void Return(TKey key, TPoolable item) {
            // A key with no pool is silently ignored, and the item stays where it is.
            if (_pools.TryGetValue(key, out var pool)) pool.Return(item);
        }
    }
}
