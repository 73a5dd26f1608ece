/*
 * Tweens the local scale along a CPath in the same way as ColorModule. SetScaleHard drops the
 * current path and sets the scale at once. The transform is cached on awake.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims;
using UnityEngine;

namespace org.ElvoMex.Tools.Games.Common.Tools
{
	public class ScaleModule : MonoBehaviourTool
	{
		private Transform _transformCache;

		public ScaleModule()
		{
			AddAwake(AwakeThis);
		}

		private void AwakeThis()
		{
			_transformCache = transform;
		}

		public void ScaleTo(float time, Vector3 scale, EEasingType easing = EEasingType.Linear, bool createNewPath = true)
		{
			Vector3 scaleCache = Vector3.zero;
			if (createNewPath || Path == null)
				Path = CPath.Create();
			// The start scale is captured inside a path action rather than at call time.
			Path.Action(() => {scaleCache = _transformCache.localScale;});
			
			easing.GetEasingFunc()(Path, time, 0f, 1f, f =>
			{
				_transformCache.localScale = Vector3.Lerp(scaleCache, scale, f);
			});
		}

		public void SetScaleHard(Vector3 scale)
		{
			// Clearing Path makes the next ScaleTo create a fresh path even when createNewPath is
			// false.
			Path = null;
			_transformCache.localScale = scale;
		}
	}
}
