/*
 * Plays a list of items in sequence on one path: play replaces the path with one that waits the
 * delay, then queues an action per item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    public abstract class AxAnimList<T> : AxAnim {
        [SerializeField] protected List<T> animData;
        [SerializeField] protected float delay;

        protected abstract void PlayAnim(T data);

        public override void Play() {
            Path = CPathCreate().Wait(delay);

            foreach (var data in animData) {
                InsertAnimToPath(data);
            }
        }

        public override void Stop() {
            ResetThis();
        }

        public override void ResetThis() {
            Path = null;
        }

        /// <summary>
        /// Overridable to append steps, such as waits, after each item.
        /// </summary>
        protected virtual void InsertAnimToPath(T data) {
            Path.Action(() => PlayAnim(data));
        }
    }
}
