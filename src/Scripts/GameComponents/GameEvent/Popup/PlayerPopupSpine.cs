/*
 * Shows a popup with Spine animations on track 0. The open animation plays once, then idle loops,
 * then close plays, and the object is deactivated afterwards. Each wait comes from the animation's
 * own duration divided by the graphic's timeScale. timeAnim is counted from the start of open. On
 * disable the skeleton is reset to its setup pose, so the next Show starts from a clean state.
 */
using System;
using org.ElvoMex.Core;
using Spine.Unity;

using UnityEngine;

namespace SolreTec.Common.GameComponents.GameEvent.Popup
{
    public class PlayerPopupSpine : APlayerPopup
    {
        [SerializeField] private SkeletonGraphic anim;

        [SerializeField] private string animOpen = "open";
        [SerializeField] private string animIdle = "idle";
        [SerializeField] private string animClose = "close";

        public string AnimOpen => animOpen;
        public string AnimIdle => animIdle;
        public string AnimClose => animClose;

        [SerializeField] private float timeAnim;
        [SerializeField] private float addToCloseTime;

        [SerializeField] private bool _setToSetupPoseOnStart = false;

        [SerializeField] private bool _clearAnimOnStart;

        [SerializeField] private string soundStop = "final_bonus_out";

        private int _playerIndex;
        public int PlayerIndex => _playerIndex;
        
        public PlayerPopupSpine()
        {
            // Resets the skeleton whenever the object is disabled, which includes the popup hiding
            // itself at the end of Show.
            AddDisable(ResetSpine);
        }

        public override void Show(string title, string value, int playerIndex)
        {
            base.Show(title, value, playerIndex);

            _playerIndex = playerIndex;
            
            if (_setToSetupPoseOnStart)
            {
                anim.Skeleton.SetToSetupPose();
            }

            if (_clearAnimOnStart)
            {
                anim.Clear();
            }

            // The track is cleared first, so open starts from its first frame and does not blend
            // from any earlier animation.
            PlayAnim(animOpen, false, true);
            
            // Cancels the timers of any earlier Show, so a repeated call restarts the sequence.
            Path.StopPath();
            // Idle fills whatever is left of timeAnim after open. For example, a timeAnim of 3 s
            // with a 1 s open gives 2 s of idle. A timeAnim shorter than open gives no idle, not a
            // negative wait.
            Path
                .Wait(GetTime(animOpen))
                .Action(() => { PlayAnim(animIdle, true); })
                .Wait(Mathf.Max(0f, timeAnim - GetTime(animOpen)))
                .Action(() =>
                {
                    PlayAnim(animClose);
                    if (!string.IsNullOrEmpty(soundStop))
                    {
                        Model.EventManager.Invoke("OnSoundManagerPlay", soundStop);
                    }
                })
                .Wait(GetTime(animClose) + addToCloseTime)
                .Action(() => { gameObject.SetActive(false); });
        }

        protected virtual void PlayAnim(string animName, bool loop = false, bool clearTrack = false)
        {
            if (clearTrack)
            {
                anim.AnimationState.ClearTrack(0);
            }

            anim.AnimationState.SetAnimation(0, animName, loop);
        }

        private void ResetSpine()
        {
            anim.AnimationState.ClearTracks();
            anim.Skeleton.SetToSetupPose();
            // Update(0), Apply and LateUpdate push the setup pose into the rendered graphic
            // straight away, instead of waiting for the next frame.
            anim.AnimationState.Update(0);
            anim.AnimationState.Apply(anim.Skeleton);
            anim.LateUpdate();
        }

        private float GetTime(string animName)
        {
            // The wait in seconds is the duration divided by timeScale. For example, a 1.2 s
            // animation at timeScale 2 takes 0.6 s.
            return anim.Skeleton.Data.FindAnimation(animName).Duration / anim.timeScale;
        }
    }
}
