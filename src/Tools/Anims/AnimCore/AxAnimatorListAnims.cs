/*
 * Plays a list of animator clips in sequence; after each clip starts the path waits its TimeAnim
 * before the next, so clips run back to back.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.Anims.AnimCore {
    public class AxAnimatorListAnims : AxAnimList<AnimatorAnimData> {
        [SerializeField] private Animator _animator;
        
        protected override void PlayAnim(AnimatorAnimData anim) {
            anim.PlayAnimator(_animator);
        }

        protected override void InsertAnimToPath(AnimatorAnimData data) {
            base.InsertAnimToPath(data);
            Path.Wait(data.TimeAnim);
        }
    }
}
