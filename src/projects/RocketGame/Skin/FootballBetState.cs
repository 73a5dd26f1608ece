/*
 * Gives the football skin a linear slide with no start-fire effect, placing the ball's x anchor
 * relative to zero instead of to the start anchor.
 */
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace SolreTec.RocketGame.Skin
{
	public class FootBallBetState : BetStateWithDelayedEffect
	{
		protected override void Run(float timeToPlay)
		{
			Path.StopPath();
			EasingPath.EasingLinear(Path.Wait(Mathf.Max(0, timeToPlay - timeFlyOutStart)), timeFlyOutDuration, 0, 1,
					SetPos)
				.Action(delegate
				{
					container.SetActive(false);
				});
		}

		protected override void SetPos(float value)
		{
			{
				// Vector2.right.x is 1, so x is value times rate, e.g. 0.5 and 2 give 1; y keeps
				// the current anchorMin.y for both anchors.
				rocket.anchorMin = new Vector2(Vector2.right.x * value * _moveSpeedRate, rocket.anchorMin.y);
				rocket.anchorMax = new Vector2(Vector2.right.x * value * _moveSpeedRate, rocket.anchorMin.y);
			}
		}
	}
}
