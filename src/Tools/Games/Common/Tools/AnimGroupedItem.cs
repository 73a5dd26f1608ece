/*
 * Pairs a key of type T with an AxAnim and passes Play, Stop and ResetThis on to it. AnimGroupList
 * uses it to drive animations by key.
 */
using System;
using org.ElvoMex.Tools.Anims.AnimCore;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims
{
    [Serializable]
    public class AnimGroupedItem<T> : IAxAnim
    {
        [SerializeField] private T _type;
        [SerializeField] private AxAnim _anim;
        public T Type => _type;

        public void Play()
        {
            _anim.Play();
        }

        public void Stop()
        {
            _anim.Stop();
        }

        public void ResetThis()
        {
            _anim.ResetThis();
        }
    }
}
