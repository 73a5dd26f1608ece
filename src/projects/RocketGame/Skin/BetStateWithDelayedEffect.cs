/*
 * Moves the rocket sideways from its start anchor with a circular ease-in after a computed delay,
 * playing the start fire at the moment the movement begins and hiding the container at the end.
 */
using org.ElvoMex.Core.Path;
using RocketGame.Preparing;
using UnityEngine;

namespace SolreTec.RocketGame.Skin
{
	public class BetStateWithDelayedEffect : RocketBetState
	{
		[SerializeField] protected float _moveSpeedRate;
		[SerializeField] protected RectTransform _rocketImage;

		protected Vector2 _defaultScale;

		protected override void Initialize_Inner()
		{
			_defaultScale = _rocketImage.localScale;
			base.Initialize_Inner();
		}

		protected override void Run(float timeToPlay)
		{
			Path.StopPath();
			// Waits until timeFlyOutStart before the end, e.g. timeToPlay 3 and timeFlyOutStart 1
			// wait 2 seconds; a late call starts at once.
			EasingPath.EasingCircEaseIn(Path.Wait(Mathf.Max(0, timeToPlay - timeFlyOutStart)).Action(delegate { PlayStartFire(); }),
					timeFlyOutDuration, 0, 1, SetPos)
				.Action(delegate
				{
					container.SetActive(false);
				});
		}

		protected override void Stop()
		{
			_rocketImage.localScale = _defaultScale;
			base.Stop();
		}

		protected override void SetStartState()
		{
			SetPos(0);
			container.SetActive(true);
		}

		protected override void SetPos(float value)
		{
			// Only x moves, e.g. start x 0.2, rate 1.5 and value 1 give x 1.7.
			Vector2 anchor = new Vector2(_rocketStartAnchor.x + value * _moveSpeedRate, _rocketStartAnchor.y);
			rocket.anchorMin = anchor;
			rocket.anchorMax = anchor;
		}
	}
}
