/*
 * Launches a stream of pooled fly particles from one world point to another. A single particle
 * flies at once; with more, a path step launches them one by one at a fixed interval. Each
 * particle returns itself to the pool once its own sequence ends.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
 using SolreTec.ObjectPool;
 using UnityEngine;

namespace SolreTec.Common.Tools.Particles
{
    public class ParticlesQueueFlyController : MonoBehaviourPath
    {
        [SerializeField] private ParticlesFlyViewWithPlayerPart  _particlesPrefab;

        private GameObjectPool<ParticlesFlyViewWithPlayerPart> _particlesPool;

        private void Awake()
        {
            _particlesPool = new GameObjectPool<ParticlesFlyViewWithPlayerPart >(_particlesPrefab, transform);
            _particlesPool.PreloadAsync(10, 10);
        }

        public void CollectAnimated(Vector3 startPointGlobal, Vector3 endPointGlobal, Transform particlesContainer,
            float flyTime, int flyCount, float flyInterval, float needScale = 1f, Action onParticleFlyEnd = null,
            Action onParticleFlyAfterEnd = null, Vector2? customControlDelta = null)
        {
            void FlyParticle()
            {
                // Each particle is rented, parented to the given container and placed at the start
                // point before its sequence begins; its after-end callback returns it to the pool
                // before it calls the caller's callback.
                var nextParticle = _particlesPool.Rent();

                nextParticle.transform.SetParent(particlesContainer);
                nextParticle.transform.position = startPointGlobal;
                nextParticle.Scale = needScale;
                nextParticle.CollectAnimated(endPointGlobal, flyTime, () => { onParticleFlyEnd?.Invoke(); },
                    () =>
                    {
                        _particlesPool.Return(nextParticle);
                        onParticleFlyAfterEnd?.Invoke();
                    }, customControlDelta);
            }

            if(flyCount == 1)
            {
                FlyParticle();

                return;
            }
            
            // Example: flyCount 3 and flyInterval 0.5 give totalTime 1; the step launches particle
            // 0 at delta 0, particle 1 once delta reaches 0.5 and particle 2 at 1, then finishes.
            // A large jump in delta launches every overdue particle in one pass, and a flyCount of
            // 0 launches none.
            var totalTime = (flyCount - 1) * flyInterval;
            var wasFly = 0;

            CreateNewPath().Add(p =>
            {
                var delta = p.DeltaF;

                while(wasFly < flyCount && wasFly * flyInterval <= delta)
                {
                    FlyParticle();
                    wasFly++;
                }


                if(delta < totalTime)
                    return Status.Continue;

                return Status.Now;
            });
        }
    }
}
