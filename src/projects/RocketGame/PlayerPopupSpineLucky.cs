/*
 * Extends the Spine player popup so that entering the idle animation plays coin particles and a
 * coin sound, and the close animation raises a configurable end event carrying the player index.
 */
using SolreTec.Common.GameComponents.GameEvent.Popup;
using UnityEngine;

namespace SolreTec.RocketGame
{
	public class PlayerPopupSpineLucky : PlayerPopupSpine
	{
		[SerializeField] private ParticleSystem _coins;
		[SerializeField] private string _eventEnd = "OnLuckyBetEnd";

		protected override void PlayAnim(string animName, bool loop = false, bool clearTrack = false)
		{
			base.PlayAnim(animName, loop, clearTrack);
			if (animName == AnimIdle)
			{
				_coins.Play();
				Model.EventManager.Invoke("OnSoundManagerPlay", "spaceman_coins");
			}

			// An empty event name turns off the end notification.
			if (animName == AnimClose && !string.IsNullOrEmpty(_eventEnd))
			{
				Model.EventManager.Invoke(_eventEnd, PlayerIndex);
			}
		}
	}
}
