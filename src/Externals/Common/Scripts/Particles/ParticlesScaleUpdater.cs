/*
 * Keeps a UI particle effect's scale proportional to a rect's width, recomputing it in LateUpdate
 * only when the width has changed.
 */
using Coffee.UIExtensions;
using UnityEngine;

namespace SolreTec.Common.Tools.Particles
{
    public class ParticlesScaleUpdater : MonoBehaviour
    {
        [SerializeField] private RectTransform _targetTransform;
        [SerializeField] private float _startWidth;
        
        [Space]
        [SerializeField] private UIParticle _targetParticles;
        [SerializeField] private float _startParticlesScale;

        private float _lastWidth;

        private void LateUpdate()
        {
            var currentWidth = _targetTransform.rect.width;
            
            if(_lastWidth == currentWidth)
                return;

            _lastWidth = currentWidth;

            // Example: _startWidth 400, _startParticlesScale 2 and a current width of 600 give a
            // scale of 3.
            _targetParticles.scale = (_lastWidth / _startWidth) * _startParticlesScale;
        }
    }
}
