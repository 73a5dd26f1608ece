/*
 * A jackpot popup driven by two AxAnim clips and a CanvasGroup fade. While it is open, the model
 * flag P{index}JackpotShow is true. After timeAnim the close clip plays, the flag is cleared, and
 * alpha fades from 1 to 0 over three quarters of timeDisable. The object is deactivated once the
 * full timeDisable has passed.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims.AnimCore;
using UnityEngine;

namespace SolreTec.Common.GameComponents.GameEvent.Popup
{
    public class PlayerScriptableAnimPopup : APlayerPopup
    {
        [SerializeField] private AxAnim openAnim;

        [SerializeField] private AxAnim closeAnim;

        [SerializeField] private CanvasGroup alphaEffect;

        [SerializeField] private float timeAnim;
        [SerializeField] private float timeDisable;

        [Space]
        [SerializeField] private GameObject _globalJPObjects;
        [SerializeField] private GameObject _regularJPObjects;

        public override void Show(string title, string value, int playerIndex)
        {
            base.Show(title, value, playerIndex);
            openAnim.Play();
            
            // Uses the seat number in the key; for example, playerIndex 2 sets P2JackpotShow.
            Model.Set($"P{playerIndex}JackpotShow", true);
            
            // A previous fade leaves alpha at 0, so it is reset before the popup is shown again.
            alphaEffect.alpha = 1;
            Path.StopPath();
            Path
                .Wait(timeAnim)
                .Action(() =>
                {
                    closeAnim.Play();
                    Model.Set($"P{playerIndex}JackpotShow", false);
                    // The fade runs on its own path, so it does not lengthen the main sequence.
                    // For example, a timeDisable of 1 s gives a 0.75 s fade, which finishes before
                    // the object is deactivated.
                    EasingPath.EasingLinear(CreateNewPath(), timeDisable * 0.75f, 1, 0, f => { alphaEffect.alpha = f; });
                })
                .Wait(timeDisable)
                .Action(() => { gameObject.SetActive(false); });
        }
    }
}
