/*
 * Shows a popup by setting an Animator's Show flag, then hides it on timers. After timeAnim the
 * flag is cleared and an optional stop sound plays. After a further timeDisable the object is
 * deactivated.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace SolreTec.Common.GameComponents.GameEvent.Popup
{
    public class PlayerPopupAnimator : APlayerPopup
    {
        [SerializeField] private Animator anim;

        [SerializeField] private float timeAnim;
        [SerializeField] private float timeDisable;
        
        [SerializeField] private string _soundOnStop;

        private static readonly int s_Show = Animator.StringToHash("Show");

        public override void Show(string title, string value, int playerIndex)
        {
            base.Show(title, value, playerIndex);
            anim.SetBool(s_Show, true);

            // Stopping the path cancels the timers left by an earlier Show. A repeated call
            // therefore restarts the whole sequence instead of hiding the popup early.
            Path.StopPath();
            Path
                .Wait(timeAnim)
                .Action(() =>
                {
                    if (!string.IsNullOrEmpty(_soundOnStop))
                    {
                        Model.EventManager.Invoke("OnSoundManagerPlay", _soundOnStop);
                    }
                    anim.SetBool(s_Show, false);
                })
                .Wait(timeDisable)
                .Action(() => { gameObject.SetActive(false); });
        }
    }
}
