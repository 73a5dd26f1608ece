/*
 * Defines the serialized settings that start one Animator state, either by trigger or by bool
 * parameter, and then apply a playback speed.
 */
using System;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    [Serializable]
    public class AnimatorAnimData {
        /// <summary>
        /// Picks which Animator call PlayAnimator makes with _animatorVarName.
        /// </summary>
        [SerializeField] private AnimStartType _animVariableType;
        [SerializeField] private string _animatorVarName;
        [Header("For Variable Bool")]
        [SerializeField] private bool _boolVar;
        [Header("Скорость")]
        [SerializeField] private float _speedRate = 1f;
        [Header("Длительность")]
        [SerializeField] private float _timeAnim;

        public AnimStartType AnimVariableType => _animVariableType;
        public string AnimatorVarName => _animatorVarName;
        public bool BoolVar => _boolVar;
        public float TimeAnim => _timeAnim;

        public void PlayAnimator(Animator animator) {
            // For any other start type, no parameter is set, but the speed below is still applied.
            switch (AnimVariableType) {
                case AnimStartType.Trigger:
                    animator.SetTrigger(AnimatorVarName);
                    break;
                case AnimStartType.Bool:
                    animator.SetBool(AnimatorVarName, BoolVar);
                    break;
            }

            animator.speed = _speedRate;
        }
    }
}
