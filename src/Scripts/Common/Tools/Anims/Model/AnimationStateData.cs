/*
 * Serializable description of an animator state by name, hash and duration; PlayAnimator restarts
 * that state from its beginning and calls Animator.Update(0f) so the new pose applies at once.
 */
using System;
using UnityEngine;

namespace SolreTec.Piggy.Tools.Anims
{
    [Serializable]
    public class AnimationStateData
    {
        [SerializeField] private string _animationName;
        [SerializeField] private int    _hash;
        [SerializeField] private float  _duration;

        public string AnimationName => _animationName;

        public int AnimationHash => _hash;

        public float Duration => _duration;

        public AnimationStateData()
        {
        }

        public AnimationStateData(string animationName, float duration)
        {
            _animationName = animationName;
            // The named constructor derives the hash from the name; deserialized instances use the
            // stored _hash as it is.
            _hash          = Animator.StringToHash(_animationName);
            _duration      = duration;
        }

        private void RecalculateHash()
        {
            _hash = Animator.StringToHash(_animationName);
        }

        public void PlayAnimator(Animator animator)
        {
            animator.Play(_hash, -1, 0f);
            animator.Update(0f);
        }
    }
}
