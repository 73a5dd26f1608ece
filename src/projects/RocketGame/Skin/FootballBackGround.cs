/*
 * Runs the same timed transfer, transition and explosion sequence as the car background, but also
 * plays a Spine action animation when the sequence begins. Enabling the background loops its
 * default animation; disabling it hides the Spine graphic, resets it to the setup pose and hides
 * the transition.
 */
using System;
using System.Collections;
using org.ElvoMex.Core;
using UnityEngine;
using Spine.Unity;

namespace SolreTec.RocketGame.Skin
{
	public class FootBallBackGround : BackGroundBase
	{
		[SerializeField] private string _actionAnimationName = "FootBallAnimation";
		[SerializeField] private string _defaultAnimationName = "DefaultAnimationName";

		[SerializeField] private float _offsetForStartBackGroundTransferAnimation;

		[SerializeField] private SkeletonGraphic _animator;

		[SerializeField] private bool _showExplosionOnStart;
		[SerializeField] private float _explosionTimeShift;

		public override void DoAction(Action callback)
		{
			StopAllCoroutines();
			// The action animation replaces whatever runs on track 0, including the looping
			// default.
			PlayAnim(_actionAnimationName);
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
			// At the full duration the callback runs before the transfer animation is stopped.
			StartCoroutine(Timer(_durationBackGroundAnimation, () =>
			{
				callback?.Invoke();
				Settings.Model.EventManager.Invoke("StartBackGroundTransferAnimation", false);
			}));
		}

		public override void EnableBackGround(bool status)
		{
			gameObject.SetActive(status);
			if (status)
			{
				// The default animation loops because it is what the background shows while idle.
				PlayAnim(_defaultAnimationName, true);
				_animator.gameObject.SetActive(true);
			}
			else
			{
				_animator.gameObject.SetActive(false);
				ResetSpine();
				Settings.Model.EventManager.Invoke("ShowBackgroundTransition", false);
			}
		}

		/// <summary>
		/// Spine animations run only on track 0 here; clearTrack empties that track first.
		/// </summary>
		private void PlayAnim(string animName, bool loop = false, bool clearTrack = false)
		{
			if (clearTrack)
			{
				_animator.AnimationState.ClearTrack(0);
			}
			_animator.AnimationState.SetAnimation(0, animName, loop);
		}

		private IEnumerator Timer(float duration, Action callback)
		{
			yield return new WaitForSeconds(duration);
			callback?.Invoke();
		}

		/// <summary>
		/// Clears all tracks and restores the setup pose, then applies a zero-time update and
		/// refreshes the graphic so that the next enable does not show the last frame of the old
		/// animation.
		/// </summary>
		private void ResetSpine()
		{
			_animator.AnimationState.ClearTracks();
			_animator.Skeleton.SetToSetupPose();
			_animator.AnimationState.Update(0);
			_animator.AnimationState.Apply(_animator.Skeleton);
			_animator.LateUpdate();
		}
	}
}
