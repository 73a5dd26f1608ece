/*
 * Holds the serialized, inspector-edited settings for a scripted transform animation: duration,
 * easing type, and separate scale, rotate and move blocks. Each block has an enable flag and
 * curves sampled at the animation's progress value, with properties exposing every field for
 * runtime changes. AxScriptableAnim reads these settings in Play and SetValues, and
 * AxScriptableAnimIdle reads the speed vectors.
 */
using System;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims {
    [Serializable]
    public class AnimConfig {
        [Header("COMMON")]
        [SerializeField] private float _timeAnim;
        /// <summary>
        /// Passed to EasingTools.GetEasingFunc to pick the easing function that drives progress
        /// from 0 to 1.
        /// </summary>
        [SerializeField] private EEasingType _easingType;

        [Header("SCALE")]
        [SerializeField] private bool _scaleAnim;
        /// <summary>
        /// When true, scale uses the three per-axis curves; otherwise the single _scale curve is
        /// applied uniformly to all axes.
        /// </summary>
        [SerializeField] private bool _scale3d;
        /// <summary>
        /// AnimationCurve.Linear(0, 1, 1, 1) is flat at 1 over progress 0 to 1, so an untouched
        /// scale curve keeps the object at its normal size.
        /// </summary>
        [SerializeField] private AnimationCurve _scale = AnimationCurve.Linear(0, 1, 1, 1);
        [SerializeField] private AnimationCurve _scaleX = AnimationCurve.Linear(0, 1, 1, 1);
        [SerializeField] private AnimationCurve _scaleY = AnimationCurve.Linear(0, 1, 1, 1);
        [SerializeField] private AnimationCurve _scaleZ = AnimationCurve.Linear(0, 1, 1, 1);

        [Space][Header("ROTATE")]
        [SerializeField] private bool _rotateAnim;
        /// <summary>
        /// When true, rotation is set from the X/Y/Z curves as local Euler angles; when false, the
        /// idle subclass turns the object by _rotateSpeeder each frame instead.
        /// </summary>
        [SerializeField] private bool _rotateWithCurves;
        /// <summary>
        /// Degrees per second per axis, multiplied by Time.deltaTime in AxScriptableAnimIdle.
        /// </summary>
        [SerializeField] private Vector3 _rotateSpeeder;
        /// <summary>
        /// These curves return angles in degrees. Left at their default, they evaluate to 1 degree
        /// on each axis.
        /// </summary>
        [SerializeField] private AnimationCurve _rotateX = AnimationCurve.Linear(0, 1, 1, 1);
        [SerializeField] private AnimationCurve _rotateY = AnimationCurve.Linear(0, 1, 1, 1);
        [SerializeField] private AnimationCurve _rotateZ = AnimationCurve.Linear(0, 1, 1, 1);

        [Space][Header("MOVE")]
        [SerializeField] private bool _moveAnim;
        /// <summary>
        /// When true, the local position is set from the X/Y/Z curves; when false, the idle
        /// subclass adds _moveSpeeder each frame.
        /// </summary>
        [SerializeField] private bool _moveWithCurves;
        /// <summary>
        /// Local units per second added to localPosition, scaled by Time.deltaTime.
        /// </summary>
        [SerializeField] private Vector3 _moveSpeeder;
        /// <summary>
        /// These curves return absolute local coordinates, not offsets. Left at their default, they
        /// place the object at (1, 1, 1).
        /// </summary>
        [SerializeField] private AnimationCurve _moveX = AnimationCurve.Linear(0, 1, 1, 1);
        [SerializeField] private AnimationCurve _moveY= AnimationCurve.Linear(0, 1, 1, 1);
        [SerializeField] private AnimationCurve _moveZ = AnimationCurve.Linear(0, 1, 1, 1);

        #region in

        public float TimeAnim {
            get => _timeAnim;
            set => _timeAnim = value;
        }

        public EEasingType EasingType {
            get => _easingType;
            set => _easingType = value;
        }

        public bool ScaleAnim {
            get => _scaleAnim;
            set => _scaleAnim = value;
        }

        public bool Scale3d {
            get => _scale3d;
            set => _scale3d = value;
        }

        public AnimationCurve Scale {
            get => _scale;
            set => _scale = value;
        }

        public AnimationCurve ScaleX {
            get => _scaleX;
            set => _scaleX = value;
        }

        public AnimationCurve ScaleY {
            get => _scaleY;
            set => _scaleY = value;
        }

        public AnimationCurve ScaleZ {
            get => _scaleZ;
            set => _scaleZ = value;
        }

        public bool RotateAnim {
            get => _rotateAnim;
            set => _rotateAnim = value;
        }

        public bool RotateWithCurves {
            get => _rotateWithCurves;
            set => _rotateWithCurves = value;
        }

        public Vector3 RotateSpeeder {
            get => _rotateSpeeder;
            set => _rotateSpeeder = value;
        }

        public AnimationCurve RotateX {
            get => _rotateX;
            set => _rotateX = value;
        }

        public AnimationCurve RotateY {
            get => _rotateY;
            set => _rotateY = value;
        }

        public AnimationCurve RotateZ {
            get => _rotateZ;
            set => _rotateZ = value;
        }

        public bool MoveAnim {
            get => _moveAnim;
            set => _moveAnim = value;
        }

        public bool MoveWithCurves {
            get => _moveWithCurves;
            set => _moveWithCurves = value;
        }

        public Vector3 MoveSpeeder {
            get => _moveSpeeder;
            set => _moveSpeeder = value;
        }

        public AnimationCurve MoveX {
            get => _moveX;
            set => _moveX = value;
        }

        public AnimationCurve MoveY {
            get => _moveY;
            set => _moveY = value;
        }

        public AnimationCurve MoveZ {
            get => _moveZ;
            set => _moveZ = value;
        }

        #endregion
    }
}
