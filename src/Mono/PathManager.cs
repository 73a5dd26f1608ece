/*
 * Pools CPath objects and updates the active ones. GetFreePath takes a cached or new path, clears
 * it and queues it for addition. UpdatePaths moves queued paths into the active list, updates
 * those that are playing, then removes the rest and returns them to the free cache. Adds and
 * removals are staged in queues so the active list is never changed while it is being enumerated.
 * _usedPaths keeps a path from being queued or cached twice.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace org.ElvoMex.Core
{
    [System.Serializable]
    public class PathCollection
    {
        private readonly List<CPath> _pathCollection = new();
        private readonly Queue<CPath> _pathsToStop = new();
        private readonly Queue<CPath> _pathsToAdd = new();
        private readonly Queue<CPath> _pathsFreeCache = new();
        private readonly HashSet<CPath> _usedPaths = new();

        public CPath GetFreePath(bool loop = false)
        {
            CPath path = _pathsFreeCache.Count == 0 ? CreatePath() : _pathsFreeCache.Dequeue();
            path.Clear();
            path.Loop = loop;
            if (_usedPaths.Add(path))
            {
                _pathsToAdd.Enqueue(path);
            }
            return path;
        }
        
        private CPath CreatePath()
        {
            return CPath.Create();
        }

        private void ReturnPath(CPath path)
        {
            path.Clear();
            // Only paths still marked in use are cached, so returning the same path twice never
            // puts it into the free cache twice.
            if (_usedPaths.Remove(path))
            {
                _pathsFreeCache.Enqueue(path);
            }
        }

        public void Remove(CPath path)
        {
            var index = _pathCollection.IndexOf(path);
            if (index >= 0)
            {
                _pathCollection.RemoveAt(index);
                ReturnPath(path);
            }
            else
            {
                Log.Warn($"Trying to remove a path that is not in the collection. {path}");
            }
        }

        public void Clear()
        {
            // Paths queued but not yet active are returned as well, so each handed-out path goes
            // back to the pool.
            foreach (var path in _pathsToAdd)
            {
                ReturnPath(path);
            }

            foreach (var path in _pathCollection)
            {
                ReturnPath(path);
            }

            _pathsToStop.Clear();
            _pathsToAdd.Clear();
            _pathCollection.Clear();
        }

        public void UpdatePaths(float time)
        {
            // A path obtained during a frame first joins, and is first updated, on the next
            // UpdatePaths call.
            while (_pathsToAdd.Count > 0)
            {
                _pathCollection.Add(_pathsToAdd.Dequeue());
            }

            if (_pathCollection.Count > 0)
            {
                foreach (var path in _pathCollection)
                {
                    if (path.IsPlaying)
                    {
                        path.DoUpdate(time);
                    }
                    else
                    {
                        // Removal is deferred because Remove edits the list being enumerated. A
                        // path whose IsPlaying is false at its first update is recycled right
                        // away.
                        _pathsToStop.Enqueue(path);
                    }
                }

                while (_pathsToStop.Count > 0)
                {
                    Remove(_pathsToStop.Dequeue());
                }
            }
        }
    }
}
