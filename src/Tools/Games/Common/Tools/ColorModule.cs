/*
 * Tweens a color through an AColorSetter along a CPath. SetColor adds a path action that captures
 * the current color, then an eased 0-to-1 step that blends toward the target. Subclasses redirect
 * the write by overriding the protected SetColor.
 */
using UnityEngine;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools.Anims;

namespace org.ElvoMex.Tools.Games.Common.Tools
{
	public class ColorModule: MonoBehaviourTool
	{
		[SerializeField] protected AColorSetter colorSetter;

		public ColorModule()
		{
			AddAwake(AwakeThis);
		}

		protected void AwakeThis()
		{
			// An inspector assignment wins; otherwise the setter comes from the same GameObject.
			if (colorSetter == null)
			{
				colorSetter = GetComponent<AColorSetter>();
			}
		}

		public void SetColor(float time, Color color, EEasingType easing = EEasingType.Linear, bool createNewPath = true)
		{
			Color colorCache = Color.white;
			// With createNewPath false and an existing Path, the new tween is added to that path
			// instead of replacing it.
			if (createNewPath || Path == null)
				Path = CPath.Create();
			// The start color is captured inside a path action rather than at call time.
			Path.Action(() => { colorCache = GetColor(); });
			
			easing.GetEasingFunc()(Path, time, 0f, 1f, f =>
			{
				SetColor(Color.Lerp(colorCache, color, f));
			});
		}

		public Color GetColor()
		{
			return colorSetter.GetColor();
		}

		protected virtual void SetColor(Color color)
		{
			colorSetter.SetColor(color);
		}
	}
}
