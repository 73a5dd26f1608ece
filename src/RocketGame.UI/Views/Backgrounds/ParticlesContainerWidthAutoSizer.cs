/*
 * Keeps a particle system's shape X scale proportional to a container's current width. The width
 * is checked every half second and on enable, and the shape changes only when the width differs
 * from the last check.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Utils;
using UnityEngine;

namespace RocketGame.Bg
{
    public class ParticlesContainerWidthAutoSizer : MonoBehaviourTool
    {
        [SerializeField]
        private ParticleSystem _particles;

        [SerializeField]
        private RectTransform _containerRect;

        [SerializeField]
        private float _baseParticlesWidth = 1f;

        [SerializeField]
        private float _baseContainerWidth = 1920f;

        /// <summary>
        /// Starts at -1 so the first check always applies a width.
        /// </summary>
        private float _lastWidth = -1f;

        public ParticlesContainerWidthAutoSizer()
        {
            AddLoop(CheckContainerSize, 0.5f);
            AddEnable(CheckContainerSize);
        }

        private void CheckContainerSize()
        {
            var currentWidth = _containerRect.rect.width;
            if (Mathf.Approximately(currentWidth, _lastWidth))
                return;

            _lastWidth = currentWidth;
            // Example: a 960-wide container with the defaults 1920 and 1 gives an X scale of 0.5.
            var width = (_lastWidth / _baseContainerWidth) * _baseParticlesWidth;
            var shapeModule = _particles.shape;
            shapeModule.scale = shapeModule.scale.SetX(width);
        }
    }
}
