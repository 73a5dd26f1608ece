/*
 * Plays a timed background sequence on coroutines. Before the end it starts the transfer animation
 * and shows the transition, it can trigger an explosion, and at the end it runs the callback and
 * stops the transfer animation.
 */
using System;
using System.Collections;
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.RocketGame.Skin
{
	public class CarBackGround : BackGroundBase
	{
		[SerializeField] private float _offsetForStartBackGroundTransferAnimation;
		[SerializeField] private bool _showExplosionOnStart;
		[SerializeField] private float _explosionTimeShift;

		public override void DoAction(Action callback)
		{
			// Cancels timers left over from an earlier call so two sequences never overlap.
			StopAllCoroutines();
			// Fires _offsetForStartBackGroundTransferAnimation before the end, e.g. duration 2 and
			// offset 0.5 fire at 1.5 seconds.
			StartCoroutine(Timer(_durationBackGroundAnimation - _offsetForStartBackGroundTransferAnimation, () =>
			{
				Settings.Model.EventManager.Invoke("StartBackGroundTransferAnimation", true);
				Settings.Model.EventManager.Invoke("ShowBackgroundTransition", true);
			}));

			if (_showExplosionOnStart)
			{
				StartCoroutine(Timer(_durationBackGroundAnimation - _explosionTimeShift, () =>
				{
					Settings.Model.EventManager.Invoke("ShowExplosionOnStart");
				}));
			}
			StartCoroutine(Timer(_durationBackGroundAnimation, () =>
			{
				callback?.Invoke();
				Settings.Model.EventManager.Invoke("StartBackGroundTransferAnimation", false);
			}));
		}

		private IEnumerator Timer(float duration, Action callback)
		{
			yield return new WaitForSeconds(duration);
			callback?.Invoke();
		}
	}
}
