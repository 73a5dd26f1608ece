/*
 * Shows one crack hole with money particles for a short timed animation, then hides it again.
 * ShowAnimated restarts a single Path. The particles fade in over 0.12 s and hold for 1.1 s. The
 * hole and particles then fade out over 0.12 s, about 1.34 s in all, ending in HideInstant.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.PiggyBank
{
    public class PiggyHoleView : MonoBehaviourPath
    {
        [SerializeField] private Image       _holeImage;
        [SerializeField] private ParticleSystem _moneyParticles;
        [SerializeField] private CanvasGroup _moneyParticlesCanvas;

        private const float SHOW_ANIMATION_START_TIME = 0.12f;
        private const float SHOW_ANIMATION_WAIT_TIME = 1.1f;
        private const float SHOW_ANIMATION_END_TIME = 0.12f;

        private CPath _showAnimationPath = null;

        /// <summary>
        /// True only while the show path plays; HideInstant nulls the path, so this reads false
        /// afterwards.
        /// </summary>
        public bool IsShowing => _showAnimationPath?.IsPlaying == true;

        private void Awake()
        {
            // Starts hidden so the hole is invisible until first shown.
            HideInstant();
        }

        public void ShowAnimated()
        {
            // Stopping the previous path lets a busy hole restart from the beginning.
            _showAnimationPath?.StopPath();

            _holeImage.color = _holeImage.color.SetA(1f);
            
            _moneyParticles.Play();
            // Particles play under a transparent canvas so the fade-in controls their visibility.
            _moneyParticlesCanvas.alpha = 0f;
            _moneyParticles.gameObject.SetActive(true);

            _showAnimationPath = CreateNewPath(false)
                .EasingSineEaseIn(SHOW_ANIMATION_START_TIME, 0f, 1f, progress => _moneyParticlesCanvas.alpha = progress)
                .Wait(SHOW_ANIMATION_WAIT_TIME)
                .EasingSineEaseOut(SHOW_ANIMATION_END_TIME, 1f, 0f, progress =>
                {
                    _holeImage.color = _holeImage.color.SetA(progress);
                    _moneyParticlesCanvas.alpha = progress;
                })
                .Action(HideInstant);
        }

        public void HideInstant()
        {
            _showAnimationPath?.StopPath();
            _showAnimationPath = null;

            _holeImage.color = _holeImage.color.SetA(0f);
            _moneyParticles.Stop();
            _moneyParticles.Clear();
            _moneyParticlesCanvas.alpha = 0f;
            _moneyParticles.gameObject.SetActive(false);
        }
    }
}
