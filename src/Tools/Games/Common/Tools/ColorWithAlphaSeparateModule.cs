/*
 * Tweens color and alpha separately. Inherited color tweens only update _targetColor, SetAlpha
 * updates _targetAlpha, and every update writes the target color with its alpha replaced by the
 * target alpha. Both targets start from the current color on Start.
 */
using UnityEngine;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Utils;
using org.ElvoMex.Tools.Anims;

namespace org.ElvoMex.Tools.Games.Common.Tools
{
	public class ColorWithAlphaSeparateModule : ColorModule
	{
		private Color _targetColor;
		private float _targetAlpha;

		public ColorWithAlphaSeparateModule()
		{
			AddStart(StartThis);
			AddUpdate(UpdateThis);
		}

		private void StartThis()
		{
			_targetColor = GetColor();
			_targetAlpha = GetColor().a;
		}

		protected void UpdateThis()
		{
			// Writing every frame means the alpha of any target color is ignored in favor of
			// _targetAlpha.
			colorSetter.SetColor(_targetColor.SetA(_targetAlpha));
		}

		protected override void SetColor(Color color)
		{
			_targetColor = color;
		}

		public void SetAlpha(float time, float alpha, EasingTools.EasingFunction easing, bool createNewPath = true)
		{
			float alphaCache = 0f;
			if (createNewPath || Path == null)
				Path = CPath.Create();
			// The start alpha is read from the color actually shown when this action runs.
			Path.Action(() => { alphaCache = GetColor().a; });
			
			easing(Path, time, 0f, 1f, f =>
			{
				_targetAlpha = Mathf.Lerp(alphaCache, alpha, f);
			});
		}
	}
}
