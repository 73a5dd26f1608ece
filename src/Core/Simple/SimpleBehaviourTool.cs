/*
 * Drives one-shot and looping timers and a set of paths from a tick supplied by the caller, not by
 * Unity. DoUpdate must be called each frame with the elapsed time. It advances the timers first,
 * then the current Path, then the pooled paths handed out by CreateNewPath. Derived classes
 * schedule work with AddOne and AddLoop.
 */
using System;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Path;
using UnityEngine;
using static UnityEngine.Time;

namespace org.ElvoMex.Core
{
    public class SimpleBehaviourTool
    {
        #region Path

        private CPath _path = CPath.Create();
        private PathCollection _pathCollection = new();

        // A cleared path is an empty one (TestBotPlayerRocketWeb clears it, TestBotPlayer then stops it).
        public CPath Path
        {
            get => _path;
            // Assigning null stores a new empty path instead, so the getter never returns null.
            set => _path = value ?? CPath.Create();
        }

        #endregion

        public virtual void DoUpdate(float updateTime)
        {
            _timerCollection.Update(updateTime);

            UpdatePaths(updateTime);
        }

        protected void AddOne(System.Action action, float delay = 1, string name = "")
        {
            _timerCollection.AddOne(action, delay, name);
        }

        protected void AddLoop(System.Action action, float interval = 1, float delay = -1, string name = "")
        {
            _timerCollection.AddLoop(action, interval, delay, name);
        }
        
        #region Path

        protected CPath CreateNewPath(bool loop = false)
        {
            // The returned path is already cleared and registered. It is first updated on the next
            // UpdatePaths call, and it goes back to the pool once it is found not playing during
            // an update.
            return _pathCollection.GetFreePath(loop);
        }

        private void UpdatePaths(float time)
        {
            _path?.DoUpdate(time);
            _pathCollection.UpdatePaths(time);
        }

        private readonly TimerCollection _timerCollection = new TimerCollection();
        #endregion
    }
}
