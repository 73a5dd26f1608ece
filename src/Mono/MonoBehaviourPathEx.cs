/*
 * Adds timer scheduling to per-frame path updates: the base Update advances paths, then the timers
 * are advanced by the same frame delta.
 */
using org.ElvoMex.Core.Path;
using UnityEngine;
using Time = UnityEngine.Time;

namespace org.ElvoMex.Core
{
    public class MonoBehaviourPathEx : MonoBehaviourPath
    {
        private readonly TimerCollection _timerCollection = new TimerCollection();

        /// <summary>
        /// Subclasses that override Update must call this one so that both paths and timers keep
        /// running.
        /// </summary>
        override protected void Update()
        {
            base.Update();
            _timerCollection.Update(Time.deltaTime);
        }

        public void AddOne(System.Action action, float delay = 1, string name = "")
        {
            _timerCollection.AddOne(action, delay, name);
        }

        public void AddLoop(System.Action action, float interval = 1, float delay = -1, string name = "")
        {
            _timerCollection.AddLoop(action, interval, delay, name);
        }
    }
}
