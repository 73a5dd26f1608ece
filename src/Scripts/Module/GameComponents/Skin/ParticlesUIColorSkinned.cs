/*
 * Shows one UI particle effect for the player color at this binder's Index, spawned as a copy of a
 * prefab under _particlesParent. Each refresh, on enable or on Bind, turns off the previous copy.
 * It then picks the prefab from the collection, else from the inline list, else the default. With
 * recycling on, spawned copies are cached by color and only hidden and shown again. With it off,
 * the old copy is destroyed and a new one is made each time.
 */
using Coffee.UIExtensions;
using System.Collections.Generic;
using System.Linq;
using SolreTec.Common.Device;
using SolreTec.Common.GameComponents.Colors;
using SolreTec.Common.Tools.Indexing;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Skin
{
    /// <summary>
    /// We need this to properly work with 3d particles
    /// There is no way to properly add 3d particles inside scroll view mask
    /// That's why we have to use 2D skinning and set particles position to this mask,
    /// so it will be covered by wat we need =)
    /// </summary>
    public class ParticlesUIColorSkinned : AIndexedBinder
    {
        [SerializeField]
        private RectTransform _particlesParent;
        [SerializeField]
        private PlayerColorUIParticlesCollection _particlesCollection;
        [SerializeField]
        private List<PlayerColorData<UIParticle>> _items;
        [SerializeField]
        private UIParticle _defaultParticle;
        private UIParticle _currentParticle;

        [Space]
        [SerializeField]
        private bool _recycleParticles = true;

        /// <summary>
        /// Cache of spawned copies per color, filled only while recycling. For example, Red, then
        /// Blue, then Red again spawns two copies and reuses the first.
        /// </summary>
        Dictionary<EPlayerColor, UIParticle> _particlesDictionary = new Dictionary<EPlayerColor, UIParticle>(10);

        public ParticlesUIColorSkinned()
        {
            AddAwake(AwakeThis);
            AddEnable(RefreshThis);
        }

        void AwakeThis()
        {
            if(!_particlesParent)
            {
                _particlesParent = transform as RectTransform;
            }
        }

        protected override void Bind()
        {
            base.Bind();
            RefreshThis();
        }

        void RefreshThis()
        {
            TurnOffOldParticle();
            var particleForCurrentIndex = GetParticleForCurrentIndex();
            // When no prefab is found, _currentParticle still points at the hidden or destroyed
            // copy; a destroyed one tests false, so the next turn-off skips it.
            if (!particleForCurrentIndex) return;

            _currentParticle = particleForCurrentIndex;
            _currentParticle.gameObject.SetActive(true);

            // Clearing before playing makes a reused copy start again from empty instead of
            // continuing its old emission.
            _currentParticle.Clear();
            _currentParticle.Play();
        }

        void TurnOffOldParticle()
        {
            if (!_currentParticle)
            {
                return;
            }

            if(_recycleParticles)
            {
                _currentParticle.gameObject.SetActive(false);
                return;
            }

            Destroy(_currentParticle.gameObject);
        }

        UIParticle GetParticleForCurrentIndex()
        {
            UIParticle currentParticle = null;
            
            var currentColor = DeviceUtils.GetPlayerColorAtIndex(Index);
            if (_recycleParticles && _particlesDictionary.TryGetValue(currentColor, out UIParticle recycledParticle))
            {
                return recycledParticle;
            }

            if(_particlesCollection != null)
            {
                currentParticle = _particlesCollection.GetParticle(currentColor);
            }
            else
            {
                currentParticle = _items.FirstOrDefault(c => c.Type == currentColor)?.Data;
            }

            if(!currentParticle)
            {
                currentParticle = _defaultParticle;
            }

            if (currentParticle)
            {
                var particle = Instantiate(currentParticle, _particlesParent);
                // A zero local position places the copy at the origin of the parent it was spawned
                // under.
                particle.transform.localPosition = Vector3.zero;

                if (_recycleParticles)
                {
                    _particlesDictionary[currentColor] = particle;
                }

                return particle;
            }

            return null;
        }
    }
}
