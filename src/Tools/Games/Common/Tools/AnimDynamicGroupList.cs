/*
 * Groups serialized dynamic animations by their Type key so that every animation sharing a key is
 * played, stopped, set or reset together. Init must run before the keyed methods find anything,
 * since it builds the dictionary from the serialized list. Keyed calls go through the indexer,
 * while StopAll walks the serialized list directly and does not depend on Init.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Tools.Anims.DynamicAnim;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims
{
    [Serializable]
    public class AnimDynamicGroupList<T>
    {
        [SerializeField] private List<AnimGroupedItemDynamic<T>> _anims;

        private Dictionary<T, List<AnimGroupedItemDynamic<T>>> _animsDict = new Dictionary<T, List<AnimGroupedItemDynamic<T>>>();
        
        public List<AnimGroupedItemDynamic<T>> this[T key] 
        {
            get
            {
                // For a missing key the indexer stores an empty list for that key and returns a
                // separate empty list, so Play, Stop, SetValue and Reset do nothing for unknown
                // keys.
                _animsDict.TryGetValue(key, out var result);
                if (result == null)
                    _animsDict[key] = new List<AnimGroupedItemDynamic<T>>();
                return result ?? new List<AnimGroupedItemDynamic<T>>();
            }
        }

        public void Init()
        {
            // Replacing the dictionary means calling Init again does not add items twice.
            _animsDict = new Dictionary<T, List<AnimGroupedItemDynamic<T>>>();
            _anims.ForEach(anim =>
            {
                if (!_animsDict.ContainsKey(anim.Type))
                {
                    _animsDict.Add(anim.Type, new List<AnimGroupedItemDynamic<T>>());
                }

                // Items that share a Type keep their serialized order within the group.
                _animsDict[anim.Type].Add(anim);
            });
        }
        
        public void Play(T type, float time, float delay)
        {
            foreach (var anim in this[type])
            {
                anim.Play(time, delay);
            }
        }
        
        public void SetValue(T type, float value)
        {
            foreach (var anim in this[type])
            {
                anim.SetValue(value);
            }
        }

        public void Stop(T type, float time, float delay)
        {
            foreach (var anim in this[type])
            {
                anim.Stop(time, delay);
            }
        }


        public void StopAll(float time, float delay)
        {
            foreach (var anim in _anims)
            {
                anim.Stop(time, delay);
            }
        }
        
        public void Reset(T type)
        {
            foreach (var anim in this[type])
            {
                anim.Reset();
            }
        }
    }
}
