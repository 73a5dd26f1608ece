/*
 * Adds to the tool base a lazily cached RectTransform accessor, which is null when the object has
 * a plain Transform.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.Piggy.Base
{
	public class MonoBehaviourTool2D : MonoBehaviourTool
	{
		private RectTransform _rectTransform;
		public  RectTransform RectTransform
		{
			get
			{
				if ( !_rectTransform ) _rectTransform = transform as RectTransform;
				return _rectTransform;
			}
		}
	}
}
