/*
 * Plays money particles flying into this balance panel when the player's per-index particle events
 * arrive. Both handlers call ParticlesQueueFlyController.CollectAnimated from the given world
 * start to this object's position, inside the shared particles container. The control variant also
 * passes a custom control point. PlayerIncomeView raises the plain event. Events are ignored while
 * this object is inactive or disabled.
 */
using SolreTec.Common.Tools.Indexing;
using SolreTec.Common.Tools.Particles;
using UnityEngine;
namespace SolreTec.Common.GameComponents.Players
{
    public class PlayerPanelBalanceMoneyParticles : AIndexedBinder
    {
        [SerializeField] private ParticlesQueueFlyController _particlesController;
        
        private Transform _particlesContainer;
        
        protected override void BindOnStart()
        {
            base.BindOnStart();

            AutoBind<Transform>("OnParticlesContainerChanged", OnChangeParticlesContainer);
            OnChangeParticlesContainer(Model.Get<Transform>("ParticlesContainer"));
        }

        private void OnChangeParticlesContainer(Transform particlesContainer)
        {
            // A null container keeps the previous one.
            if (!particlesContainer)
            {
                return;
            }

            _particlesContainer = particlesContainer;
        }
        
        protected override void Bind()
        {
            // The generic arguments must match the invoker's order: start position, fly time,
            // count, interval, scale.
            Model.EventManager.Bind<Vector3, float, int, float, float>(CommonUtils.Event(Index, "FlyMoneyParticles"),
                FlyMoneyParticlesToBalance);
            
            Model.EventManager.Bind<Vector3, float, int, float, float, Vector2>(CommonUtils.Event(Index, "FlyMoneyParticlesControl"),
                FlyMoneyParticlesToBalanceControl);
        }

        protected override void Unbind()
        {
            Model.EventManager.UnBind<Vector3, float, int, float, float>(CommonUtils.Event(Index, "FlyMoneyParticles"),
                FlyMoneyParticlesToBalance);
            
            Model.EventManager.UnBind<Vector3, float, int, float, float, Vector2>(CommonUtils.Event(Index, "FlyMoneyParticlesControl"),
                FlyMoneyParticlesToBalanceControl);
        }

        private void FlyMoneyParticlesToBalance(Vector3 startPointGlobal, float flyTime, int flyCount,
            float flyInterval, float needScale)
        {
            if (!isActiveAndEnabled)
            {
                return;
            }
            
            // The target is this panel's own position, so particles land on the balance display.
            _particlesController.CollectAnimated(startPointGlobal, transform.position, _particlesContainer, flyTime, 
                flyCount, flyInterval, needScale);
        }
        
        private void FlyMoneyParticlesToBalanceControl(Vector3 startPointGlobal, float flyTime, int flyCount,
            float flyInterval, float needScale, Vector2 customControl)
        {
            if (!isActiveAndEnabled)
            {
                return;
            }
            
            // Passes null for two optional arguments before the custom control point.
            _particlesController.CollectAnimated(startPointGlobal, transform.position, _particlesContainer, flyTime, 
                flyCount, flyInterval, needScale, null, null, customControl);
        }
    }
}
