/*
 * Groups serialized AxAnim wrappers by their Type key so that all animations sharing a key are
 * played, stopped or reset together. Init must run first, because it builds the dictionary from
 * the serialized list. StopAll reads the serialized list directly.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Tools.Anims.AnimCore;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims
{
    [Serializable]
    public class AnimGroupList<T>
    {
        [SerializeField] private List<AnimGroupedItem<T>> _anims;

        private Dictionary<T, List<AnimGroupedItem<T>>> _animsDict = new Dictionary<T, List<AnimGroupedItem<T>>>();
        
        public List<AnimGroupedItem<T>> this[T key] 
        {
            get
            {
                // For a missing key the indexer stores an empty list and returns a separate empty
                // list, so keyed calls on unknown keys do nothing.
                _animsDict.TryGetValue(key, out var result);
                if (result == null)
                    _animsDict[key] = new List<AnimGroupedItem<T>>();
                return result ?? new List<AnimGroupedItem<T>>();
            }
        }

        public void Init()
        {
            // Replacing the dictionary lets Init run again without duplicating items.
            _animsDict = new Dictionary<T, List<AnimGroupedItem<T>>>();
            _anims.ForEach(anim =>
            {
                if (!_animsDict.ContainsKey(anim.Type))
                {
                    _animsDict.Add(anim.Type, new List<AnimGroupedItem<T>>());
                }

                // Items sharing a Type keep their serialized order.
                _animsDict[anim.Type].Add(anim);
            });
        }
        
        public void Play(T type)
        {
            foreach (var anim in this[type])
            {
                anim.Play();
            }
        }

        public void Stop(T type)
        {
            foreach (var anim in this[type])
            {
                anim.Stop();
            }
        }

        public void StopAll()
        {
            // Stops every serialized item regardless of key, even before Init has run.
            _anims.ForEach(a => a.Stop());
        }
        
        public void Reset(T type)
        {
            foreach (var anim in this[type])
            {
                anim.ResetThis();
            }
        }
    }
}
