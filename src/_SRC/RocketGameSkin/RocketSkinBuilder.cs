/*
 * Maps skin indices onto the rocket's UI images: each rocket element type (cast to int) owns a set
 * of Images, and a sprite for a type and skin index comes from the RocketComponentsData asset.
 * Initialize must run first, since it builds the type-to-images map that every other method reads;
 * repeat calls do nothing. UpdateSkin then treats position i of its list as the skin index for
 * element type i. A missing or -1 entry gives a required element the default skin and hides any
 * other element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.RocketGame.Skin
{
    public class RocketSkinBuilder : ARocketSkinBuilder, ISkinBuilder, IDisposable
    {
        [SerializeField]
        private int _defaultSkinIndeces;

        [SerializeField]
        private List<RocketElements> _rocketElements;

        [SerializeField]
        private List<ComponentType> _requiredElements;

        [SerializeField]
        private RocketComponentsData _skinComponentsData;

        [SerializeField]
        [Space]
        protected ParticleSystem[] _fires;

        private Dictionary<int, Image[]> _rocketElementsMap;

        private bool _isInited;

        protected float _speed;

        /// <summary>
        /// Guarded by _isInited, so the data asset is initialized and the map built only once per
        /// instance.
        /// </summary>
        public override void Initialize()
        {
            if (_isInited)
            {
                return;
            }

            _isInited = true;

            if (_skinComponentsData)
            {
                _skinComponentsData.Initialize();
            }

            GenerateComponentsMap();
        }

        public override void UpdateSkin(IList<int> skinParams)
        {
            // A null or empty list skips the per-element rules below: every element gets the
            // default index, required or not.
            if (skinParams == null || skinParams.Count == 0)
            {
                SetDefaultSkin();
                return;
            }

            // Only keys 0 through Count-1 are visited. With map keys 0, 1, 2 and skinParams [3],
            // element 0 gets skin 3 and elements 1 and 2 receive -1.
            for (int i = 0; i < _rocketElementsMap.Count; i++)
            {
                SetSkin(i, i < skinParams.Count ? skinParams[i] : -1);
            }
        }

        private void SetDefaultSkin()
        {
            // Without a data asset, the images keep their current sprites.
            if (!_skinComponentsData)
            {
                return;
            }

            for (int i = 0; i < _rocketElementsMap.Count; i++)
            {
                ApplySkin(i, _defaultSkinIndeces);
            }
        }

        private void SetSkin(int elementType, int indexRocketElementSkin)
        {
            if (!_rocketElementsMap.ContainsKey(elementType))
            {
                return;
            }

            // -1 is the marker for "no choice", which UpdateSkin also passes when the list is
            // shorter than the map.
            if (indexRocketElementSkin == -1)
            {
                SetDefaultOrDisabledSkin(elementType);
            }
            else
            {
                ApplySkin(elementType, indexRocketElementSkin);
            }
        }

        private void SetDefaultOrDisabledSkin(int elementType)
        {
            if (!_rocketElementsMap.ContainsKey(elementType))
            {
                return;
            }

            if (ChekRequiredElement(elementType))
            {
                ApplySkin(elementType, _defaultSkinIndeces);
            }
            else
            {
                DisableImages(elementType);
            }
        }

        private bool ChekRequiredElement(int indexElement)
        {
            // Compares the enum's underlying int value, so it matches the keys used in the map.
            return _requiredElements.Any(element => (int)element == indexElement);
        }

        private void DisableImages(int elementType)
        {
            if (!_rocketElementsMap.ContainsKey(elementType))
            {
                return;
            }

            foreach(var image in _rocketElementsMap[elementType])
            {
                image.enabled = false;
                // The sprite is cleared as well as hidden, so re-enabling the image alone shows
                // nothing.
                image.sprite = null;
            }
        }

        private void ApplySkin(int elementType, int indexRocketElementSkin)
        {
            if (!_rocketElementsMap.ContainsKey(elementType))
            {
                return;
            }

            if (!_skinComponentsData || !_skinComponentsData.ContainsKey(elementType))
            {
                return;
            }

            foreach (var image in _rocketElementsMap[elementType])
            {
                image.sprite = _skinComponentsData.GetSpriteElement(
                    elementType,
                    indexRocketElementSkin);

                // An image is shown only when the data returned a sprite for this type and index.
                image.enabled = image.sprite != null;
                // Resizes the image to the new sprite's pixel size, so layout follows each skin's
                // art.
                image.SetNativeSize();
            }
        }

        private void GenerateComponentsMap()
        {
            _rocketElementsMap = new Dictionary<int, Image[]>();
            foreach (var mapping in _rocketElements)
            {
                // Dictionary.Add throws if two entries share the same Type.
                _rocketElementsMap.Add((int)mapping.Type, mapping.Images);
            }
        }

        public void Dispose()
        {
            // Disposing destroys the whole GameObject this builder sits on, not just the
            // component.
            Destroy(gameObject);
        }
    }
}
