/*
 * Creates, caches and shows one rocket body skin per background skin index, then gives the active
 * skin the element list of the custom skin.
 */
using System.Collections.Generic;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;

namespace SolreTec.RocketGame.Skin
{
	public class RocketBodySkinBuilder : ARocketSkinBuilderComponent
	{
		[SerializeField] private ARocketSkinBuilder[] _bodySkins;
		[SerializeField] private Transform _bodySkinContainer;

		private Dictionary<int, ARocketSkinBuilder> _bodySkinDictionary = new Dictionary<int, ARocketSkinBuilder>(4);

		private ARocketSkinBuilder _currentBodySkin;

		protected override void UpdateSkin()
		{
			var customSkin = PilotCustomSkin;
			var skinIndex = customSkin.BackgroundSkin;

			if (!_bodySkinDictionary.ContainsKey(skinIndex))
			{
				// An index past the array uses prefab 0 but is cached under the requested index;
				// Initialize runs once per new instance.
				var skin = skinIndex < _bodySkins.Length
					? CreateObject(_bodySkins[skinIndex], _bodySkinContainer)
					: CreateObject(_bodySkins[0], _bodySkinContainer);
				skin.Initialize();

				_bodySkinDictionary[skinIndex] = skin;
			}
			foreach (var kvp in _bodySkinDictionary)
			{
				kvp.Value.gameObject.SetActive(kvp.Key == skinIndex);
			}
			
			// The active skin is refreshed with the current elements even when it was cached.
			_currentBodySkin = _bodySkinDictionary[skinIndex];
			
			_currentBodySkin.UpdateSkin(customSkin.SkinElements);
		}
	}
}
