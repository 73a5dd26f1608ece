/*
 * Shows a hyper-speed effect: a particle burst plus a background canvas group that fades in when
 * the bound "OnHyperSpeedStateChanged" value turns true and fades out when it turns false. The
 * fade length scales with how far alpha still has to travel, so a reversal mid-fade keeps the same
 * rate. On Awake the parent RectTransform is cached and the effect is reset to hidden. A periodic
 * check then resizes the particle emitters' shape height to the parent's width.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using SolreTec.RocketGame.Skin;
using UnityEngine;
using UnityEngine.Serialization;


namespace RocketGame.HyperSpeed
{
    public class HyperSpeedEffect : Binder
    {
        [SerializeField] private CanvasGroup _backgroundCanvas;
        [SerializeField, Space]          private ParticleSystem[] _particles;
        
        /// <summary>
        /// Duration in seconds of a full 0-to-1 fade; a partial fade takes a proportional share of
        /// it.
        /// </summary>
        [SerializeField] private float _showHideBackgroundTime = 0.5f;

        private RectTransform _parentRect;
        /// <summary>
        /// Starts at 0, so the first check with a non-zero parent width applies the scale.
        /// </summary>
        private float _lastParentWidth;
        /// <summary>
        /// Starts false, so an initial false notification is ignored; the hidden start state comes
        /// from ResetAnimation instead.
        /// </summary>
        private bool _lastActive;
        
        /// <summary>
        /// Reference pair: a 1920-wide parent gives a particle shape Y scale of 30.
        /// </summary>
        private const float BASE_WIDTH = 1920;
        private const float BASE_PARTICLES_Y = 30;
        
        public HyperSpeedEffect()
        {
            // GetParentRect is listed before the loop is added, so _parentRect should be set
            // before CheckParentSize reads it.
            AddAwake(
                GetParentRect,
                ResetAnimation);
            
            AddLoop(CheckParentSize, 0.5f);
        }

        private void GetParentRect()
        {
            _parentRect = transform.parent as RectTransform;
        }

        private void CheckParentSize()
        {
            float currentWidth = _parentRect.rect.width;
            // Exact comparison: particle shapes are only rewritten when the width actually
            // changes.
            if (_lastParentWidth == currentWidth)
            {
                return;
            }

            _lastParentWidth = currentWidth;
            
            // Example: a 960-wide parent gives 960 / 1920 * 30 = 15.
            float getDefault = _lastParentWidth / BASE_WIDTH * BASE_PARTICLES_Y;

            foreach (var particle in _particles)
            {
                // The shape module writes through to its particle system, so setting scale on this
                // local copy takes effect.
                var shapeModule = particle.shape;
                shapeModule.scale = shapeModule.scale.SetY(getDefault);
            }
        }
        
        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<bool>("OnHyperSpeedStateChanged", SetHyperSpeedAnimation);
        }

        private void SetHyperSpeedAnimation(bool isActive)
        {
            if (_lastActive == isActive)
            {
                return;
            }

            _lastActive = isActive;
            if (isActive)
            {
                StartAnimation();
                return;
            }
            
            StopAnimation();
        }

        private void StartAnimation()
        {
            foreach (var particle in _particles)
            {
                particle.Play();
            }

            float lastValue = _backgroundCanvas.alpha;
            // Example: alpha 0.4 with a 0.5 s full fade gives (1 - 0.4) * 0.5 = 0.3 s.
            float diffValue = (1 - lastValue) * _showHideBackgroundTime;
            Animate(diffValue, lastValue, 1, true);
        }
        
        private void StopAnimation()
        {
            foreach (var particle in _particles)
            {
                particle.Stop();
            }
            
            float lastValue = _backgroundCanvas.alpha;
            float diffValue = lastValue * _showHideBackgroundTime;
            Animate(diffValue, lastValue, 0, false);
        }

        private void Animate(float time, float from, float to, bool enable)
        {
            // Stopping the running path lets a reversal start from the current alpha instead of
            // finishing the old fade.
            Path.StopPath();
            if (enable)
            {
                // The object is activated before the fade in, and on the way out it is deactivated
                // only after the fade finishes.
                Path.Action(() => { _backgroundCanvas.gameObject.SetActive(true); });
            }
            
            EasingPath.EasingLinear(
                Path, 
                time, 
                from,
                to, 
                progress =>
                {
                    _backgroundCanvas.alpha = progress;
                });

            if (!enable)
            {
                Path.Action(() => { _backgroundCanvas.gameObject.SetActive(false); });
            }
        }

        private void ResetAnimation()
        {
            _backgroundCanvas.alpha = 0;
            foreach (var particle in _particles)
            {
                particle.Stop();
                particle.Clear();
            }
        }
    }
}
