/*
 * Eases the simulation speed of the rocket particle system between _startSpeed and _hyperSpeed
 * when hyper speed switches on or off. Each switch stops the inherited Path and starts a linear
 * ease from the current speed. The ease's duration is scaled by how much of the range is still
 * left to cover. Awake puts the speed back to _startSpeed.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace RocketGame.HyperSpeed
{
    public class HyperSpeedRocketEffect : Binder
    {
        [SerializeField] private ParticleSystem _rocketParticles;
        [SerializeField] private float _startSpeed = 0.5f;
        [SerializeField] private float _hyperSpeed = 1f;
        [SerializeField] private float _speedUpTime = 0.5f;
        
        private bool _lastActive;

        public HyperSpeedRocketEffect()
        {
            AddAwake(ResetAnimation);
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<bool>("OnHyperSpeedStateChanged", SetHyperSpeedAnimation);
        }

        private void SetHyperSpeedAnimation(bool isActive)
        {
            if (_lastActive == isActive) return;
            _lastActive = isActive;
            if (isActive) StartAnimation();
            else StopAnimation();
        }

        private void StartAnimation()
        {
            Path.StopPath();
            // MainModule is a struct, but writes through this copy still reach the particle
            // system, which the lambda relies on.
            var mainEffect = _rocketParticles.main;
            var startSpeed = mainEffect.simulationSpeed;
            // InverseLerp clamps to 0..1. Example: with a range of 0.5 to 1 and a current speed of
            // 0.75 it gives 0.5, so the speed-up takes 0.25 s of an _speedUpTime of 0.5.
            var lambda = (1f - Mathf.InverseLerp(_startSpeed, _hyperSpeed, startSpeed)) * _speedUpTime;
            Path
                .EasingLinear(lambda, startSpeed, _hyperSpeed, (progress) => { mainEffect.simulationSpeed = progress; });
        }

        private void StopAnimation()
        {
            Path.StopPath();
            var mainEffect = _rocketParticles.main;
            var startSpeed = mainEffect.simulationSpeed;
            // This is the mirror case: at full hyper speed the slow-down takes the whole
            // _speedUpTime, and at _startSpeed or below it takes 0.
            var lambda = Mathf.InverseLerp(_startSpeed, _hyperSpeed, startSpeed) * _speedUpTime;
            Path
                .EasingLinear(lambda, startSpeed, _startSpeed, (progress) => { mainEffect.simulationSpeed = progress; });
        }

        private void ResetAnimation()
        {
            var mainEffect = _rocketParticles.main;
            mainEffect.simulationSpeed = _startSpeed;
        }
    }
}
