/*
 * Publishes this object's RectTransform as the shared particles container by passing it to
 * Model.Set under the key "ParticlesContainer" at start.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace SolreTec.Common.Tools.Particles
{
    public class GlobalParticlesContainer : MonoBehaviourTool
    {
        private RectTransform _rectTransform;

        public RectTransform RectTransform
        {
            get
            {
                // Cached lazily; the cast yields null when the transform is not a RectTransform,
                // so the lookup then repeats on each access.
                if(!_rectTransform)
                {
                    _rectTransform = transform as RectTransform;
                }

                return _rectTransform;
            }
        }


        public GlobalParticlesContainer()
        {
            AddStart(StartThis);
        }

        private void StartThis()
        {
            Model.Set("ParticlesContainer", RectTransform);
        }
    }
}
