/*
 * Keeps one background instance per skin index and shows only the selected one. It also times that
 * background's action so that it ends when a requested screen change ends, then switches the
 * background off.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.RocketGame.Skin
{
	public class RocketBackgroundSkinBuilder : ARocketSkinBuilderComponent
	{
		private Dictionary<int, BackGroundBase> _backgroundDictionary = new Dictionary<int, BackGroundBase>(4);
		
		[SerializeField] private BackGroundBase[] _backgroundSkins;
		[SerializeField] private Transform _backgroundContainer;

		private BackGroundBase _currentBackground;

		protected override void BindOnStart()
		{
			base.BindOnStart();
			AutoBind<float>("DoChangeScreenAnimation", DoChangeScreenAnimation);
		}

        protected override void UpdateSkin()
        {
            var skinIndex = PilotCustomSkin.BackgroundSkin;

            if (!_backgroundDictionary.ContainsKey(skinIndex))
            {
                // Instances are created lazily and cached; an index past the prefab array uses
                // prefab 0 but is stored under the requested index.
                _backgroundDictionary[skinIndex] = skinIndex < _backgroundSkins.Length ? CreateObject(_backgroundSkins[skinIndex], _backgroundContainer) : CreateObject(_backgroundSkins[0], _backgroundContainer);
            }
            foreach (var kvp in _backgroundDictionary)
            {
	            kvp.Value.EnableBackGround(kvp.Key == skinIndex);
            }

			_currentBackground = _backgroundDictionary[skinIndex];
		}

		private void DoChangeScreenAnimation(float duration)
		{
			// No background has been chosen yet, so the request is ignored.
			if (!_currentBackground)
			{
				return;
			}
			Path.StopPath();
			// The wait is the duration minus the background's own animation time, so the action
			// ends with the screen change, e.g. 5 and 2 wait 3 seconds.
			Path.Wait(duration - _currentBackground.DurationBackGroundAnimation).Action(() =>
			{
				_currentBackground.DoAction(() =>
				{
					_currentBackground.EnableBackGround(false);
				});
			});
		}
	}
}
