/*
 * Serves as the base for scene backgrounds that run a timed action; switching a background off
 * also hides the background transition.
 */
using System;
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.RocketGame.Skin
{
	public abstract class BackGroundBase : MonoBehaviour
	{
		[SerializeField] protected float _durationBackGroundAnimation;

		public float DurationBackGroundAnimation => _durationBackGroundAnimation;

		public abstract void DoAction(Action callback);

		public virtual void EnableBackGround(bool status)
		{
			gameObject.SetActive(status);
			if (!status)
			{
				Settings.Model.EventManager.Invoke("ShowBackgroundTransition", false);
			}
		}
	}
}
