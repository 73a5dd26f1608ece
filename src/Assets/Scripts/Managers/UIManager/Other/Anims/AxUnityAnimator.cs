/*
 * Drives a Unity Animator through a timed CPath queue so that animations, actions and waits run
 * one after another. Play and PlaySequence append each animation as a path action followed by a
 * wait of its Duration, and Update advances the path every frame by delta time scaled by
 * SpeedRate. The public builder methods return the component so calls can be chained, and
 * ResetThis clears both the queue and any stop action.
 */
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace SolreTec.Piggy.Tools.Anims
{
    public class AxUnityAnimator : MonoBehaviour
    {
        [SerializeField] private Animator _animator;

        private readonly CPath Path = new CPath();

        public float SpeedRate { get; set; } = 1f;

        public bool IsPathPlaying => Path?.IsPlaying ?? false;

        public int CurrentAnimationHash => _animator.GetCurrentAnimatorStateInfo(0).shortNameHash;

        private void Update()
        {
            // With SpeedRate 2, a 1-second wait on the path elapses after half a second of real
            // time.
            Path.DoUpdate(Time.deltaTime * SpeedRate);
        }

        private void PlayAnim(AnimationStateData animation)
        {
            animation.PlayAnimator(_animator);
        }

        private void InsertAnimToPath(AnimationStateData animation)
        {
            Path.Action(() => PlayAnim(animation));
            // A zero or negative Duration queues no wait after the animation.
            if (animation.Duration > 0f)
            {
                Path.Wait(animation.Duration);
            }
        }

        public void Stop()
        {
            Path.StopPath();
        }

        public AxUnityAnimator Play(AnimationStateData animation)
        {
            InsertAnimToPath(animation);
            return this;
        }

        public AxUnityAnimator PlaySequence(params AnimationStateData[] animations)
        {
            if (animations == null) return this;
            foreach (var anim in animations)
            {
                InsertAnimToPath(anim);
            }

            return this;
        }

        public AxUnityAnimator InsertActionToPath(System.Action action)
        {
            Path.Action(action);
            return this;
        }

        public AxUnityAnimator InsertActionOnStop(System.Action action, bool onlyOnStopPath = false)
        {
            Path.Stop(action, onlyOnStopPath);
            return this;
        }

        public void ResetStopAction()
        {
            Path.Stop(null, true);
        }

        public void ResetThis()
        {
            Path.Clear();
            Path.Stop(null, true);
        }
    }
}
