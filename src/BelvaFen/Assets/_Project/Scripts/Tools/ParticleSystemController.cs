/*
 * Drives two groups of particle systems together. Play starts both groups. Stop clears the first
 * group's live particles at once, while the second group only stops emitting, so particles already
 * alive finish their life. Clear removes particles from both groups without stopping them, and
 * null arrays are skipped.
 */
using UnityEngine;

namespace SolreTec.Piggy.Tools
{
    public class ParticleSystemController : MonoBehaviour
    {
        [SerializeField] private ParticleSystem[] _fullStopParticles;
        [SerializeField] private ParticleSystem[] _stopEmitParticles;

        public void Play()
        {
            if(_fullStopParticles != null)
            {
                for(int i = 0; i < _fullStopParticles.Length; i++)
                {
                    _fullStopParticles[i].Play();
                }
            }

            if(_stopEmitParticles != null)
            {
                for(int i = 0; i < _stopEmitParticles.Length; i++)
                {
                    _stopEmitParticles[i].Play();
                }
            }
        }

        public void Stop()
        {
            if(_fullStopParticles != null)
            {
                for(int i = 0; i < _fullStopParticles.Length; i++)
                {
                    // Passing false for withChildren stops only the listed systems, not their
                    // child systems.
                    _fullStopParticles[i].Stop(false, ParticleSystemStopBehavior.StopEmittingAndClear);
                }
            }

            if(_stopEmitParticles != null)
            {
                for(int i = 0; i < _stopEmitParticles.Length; i++)
                {
                    _stopEmitParticles[i].Stop(false, ParticleSystemStopBehavior.StopEmitting);
                }
            }
        }

        public void Clear()
        {
            if(_fullStopParticles != null)
            {
                for(int i = 0; i < _fullStopParticles.Length; i++)
                {
                    // Clear removes existing particles but leaves emission running on playing
                    // systems.
                    _fullStopParticles[i].Clear();
                }
            }

            if(_stopEmitParticles != null)
            {
                for(int i = 0; i < _stopEmitParticles.Length; i++)
                {
                    _stopEmitParticles[i].Clear();
                }
            }
        }
    }
}
