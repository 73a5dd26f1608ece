/*
 * Wraps a particle system so that its duration can drive a path step.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using System;
using UnityEngine;

namespace SolreTec.Piggy.Tools
{
    [RequireComponent(typeof(ParticleSystem))]
    public class ParticleSystemPathAdapter : MonoBehaviourPath
    {
        [SerializeField] private ParticleSystem _particleSystem;

        public ParticleSystem ParticleSystem
        {
            get { return _particleSystem; }
        }

        private void Awake()
        {
            // Falls back to the sibling ParticleSystem when none was set in the inspector.
            if(!_particleSystem)
            {
                _particleSystem = GetComponent<ParticleSystem>();
            }
        }

        /// <summary>
        /// The duration is read when the path is built, and after waiting it the Stop step invokes
        /// onStop if set. The particle system itself is not started here.
        /// </summary>
        public CPath PlayAndSetOnStop(Action onStop)
        {
            return CreateNewPath(false)
                .Wait(_particleSystem.main.duration)
                .Stop(() =>
                {
                    onStop?.Invoke();
                });
        }
    }
}
