/*
 * Creates, caches and shows one bet-state view per background skin index, then gives the active
 * view the skin's element list.
 */
using System.Collections.Generic;
using RocketGame.Preparing;
using UnityEngine;

namespace SolreTec.RocketGame.Skin
{
	public class RocketBetStatusSkinBuilder : ARocketSkinBuilderComponent
	{
		[SerializeField] private RocketBetState[] _betStates;
		[SerializeField] private Transform _betStateContainer;

		private Dictionary<int, RocketBetState> _betStateDictionary = new Dictionary<int, RocketBetState>(4);

		private RocketBetState _currentBetState;

		protected override void UpdateSkin()
		{
			var customSkin = PilotCustomSkin;
			var skinIndex = customSkin.BackgroundSkin;

			if (!_betStateDictionary.ContainsKey(skinIndex))
			{
				// An index past the array uses prefab 0 but is cached under the requested index;
				// each new view is initialized once on creation.
				var skin = skinIndex < _betStates.Length
					? CreateObject(_betStates[skinIndex], _betStateContainer)
					: CreateObject(_betStates[0], _betStateContainer);
				skin.Initialize();

				_betStateDictionary[skinIndex] = skin;
			}
			foreach (var kvp in _betStateDictionary)
			{
				kvp.Value.gameObject.SetActive(kvp.Key == skinIndex);
			}
			
			_currentBetState = _betStateDictionary[skinIndex];
			
			// Runs on every skin update, not only when a view is first created.
			_currentBetState.UpdateSkin(customSkin.SkinElements);
		}
	}
}
