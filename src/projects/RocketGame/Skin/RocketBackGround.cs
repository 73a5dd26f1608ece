/*
 * Provides a background whose action finishes at once, running its callback immediately.
 */
using System;

namespace SolreTec.RocketGame.Skin
{
	public class RocketBackGround : BackGroundBase
	{
		public override void DoAction(Action callback)
		{
			callback?.Invoke();
		}
	}
}
