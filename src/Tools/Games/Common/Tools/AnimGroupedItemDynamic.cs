/*
 * Pairs a key of type T with an AxAnimDynamic and passes Play and Stop, with their time and delay,
 * on to it. It also passes on SetValue and Reset. AnimDynamicGroupList groups these by key.
 */
using System;
using org.ElvoMex.Tools.Anims.DynamicAnim;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims
{
    [Serializable]
    public class AnimGroupedItemDynamic<T> : IAnimDynamic
    {
        [SerializeField] private T _type;
        [SerializeField] private AxAnimDynamic _anim;
        public T Type => _type;

        public void Play(float time, float delay)
        {
            _anim.Play(time, delay);
        }
        
        public void SetValue(float value)
        {
            _anim.SetValue(value);
        }

        public void Stop(float time, float delay)
        {
            _anim.Stop(time, delay);
        }
        
        public void Reset()
        {
            _anim.Reset();
        }
    }
}
