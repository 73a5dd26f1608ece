// Stand-in for the Spine runtime (no skeletal animation headless): every animation asked for
// exists, lasting 1 s unless its Duration is set; the animation state does nothing.
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public float Duration { get; set; } = 1f;
    }

    public class SkeletonData
    {
        private readonly Dictionary<string, Animation> _animations = new Dictionary<string, Animation>();

        public Animation FindAnimation(string animationName)
        {
            if (!_animations.TryGetValue(animationName, out var animation))
                _animations[animationName] = animation = new Animation();
            return animation;
        }
    }

    public class Skeleton
    {
        public SkeletonData Data { get; } = new SkeletonData();

        public void SetToSetupPose()
        {
        }
    }

    public class AnimationState
    {
        /// <summary>
        /// Does nothing and returns no TrackEntry, unlike Spine's, which throws for an unknown
        /// name.
        /// </summary>
        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
        }

        public void ClearTrack(int trackIndex)
        {
        }

        public void ClearTracks()
        {
        }

        public void Update(float delta)
        {
        }

        /// <summary>
        /// Always false; Spine returns true when any track applied an animation.
        /// </summary>
        public bool Apply(Skeleton skeleton) => false;
    }
}

namespace Spine.Unity
{
    using UnityEngine;
    using UnityEngine.UI;

    public class SkeletonGraphic : MaskableGraphic
    {
        public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();

        public Spine.Skeleton Skeleton { get; } = new Spine.Skeleton();

        [field: SerializeField]
        public float timeScale { get; set; } = 1f;

        public void Clear()
        {
        }

        public void LateUpdate()
        {
        }
    }
}
