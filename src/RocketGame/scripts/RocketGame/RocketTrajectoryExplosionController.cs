/*
 * Plays the serialized explosion particle effect when the handler passed to AutoBind under
 * "ShowExplosionOnStart" in BindOnStart is invoked.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace RocketGame.Trajectory
{
    public class RocketTrajectoryExplosionController : Binder
    {
        [SerializeField] protected ParticleSystem _explosion;
        
        protected override void BindOnStart()
        {
            base.BindOnStart();

            AutoBind("ShowExplosionOnStart", RocketStartFlyExplosion);
        }

        private void RocketStartFlyExplosion()
        {
            // Passing true also plays every child particle system.
            _explosion.Play(true);
        }
    }
}
