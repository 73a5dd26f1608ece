/*
 * Animates a TMP text's scale and color through CPath chains, keeping one scale path and one color
 * path so that starting an animation stops the running one of the same kind. Scale sequences
 * bounce from 1 to a target, optionally pulse around it, then return to 1. The color animation
 * blends toward colorAnim and back. Each chain ends with a Stop step that restores scale to one or
 * color to white.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace SolreTec.Piggy.Views
{
	public class TextAnimCounter : MonoBehaviourPath
	{
		private Transform _textTransform;
		public bool AnimDone { get; private set; } = true;
		public Color colorAnim = Color.white;

		[SerializeField]
		private TMPro.TMP_Text text;

		private CPath _colorPath;
		private CPath _scalePath;

		private void Start()
		{
			AnimDone = true;
			// Scale animations read this cached transform, so they need Start to have run first.
			_textTransform = GetTextTransform();
		}

		protected void SetText(string str)
		{
			text.text = str;
		}

		protected void SetColor(Color clr)
		{
			text.color = clr;
		}

		protected Color GetColor()
		{
			return text.color;
		}

		protected Transform GetTextTransform()
		{
			return text.transform;
		}

		public void ScaleAnim(float timeIn, float timeOut, float wait, float scale)
		{
			_scalePath?.StopPath();
			// With wait = 3 and scale = 2: a bounce from 1 to 2 over timeIn, then three legs of
			// about 1 s each going 2 → 2.2 → 2 → 2.2, then down to 1 over timeOut.
			_scalePath = CreateNewPath(false).EasingBounceEaseIn(timeIn, 1, scale, f => _textTransform.localScale = new Vector3(f, f, 1))
				.EasingLinear(wait * 0.33f, scale, scale * 1.1f, f => _textTransform.localScale = new Vector3(f, f, 1))
				.EasingLinear(wait * 0.33f, scale * 1.1f, scale, f => _textTransform.localScale = new Vector3(f, f, 1))
				.EasingLinear(wait * 0.33f, scale, scale * 1.1f, f => _textTransform.localScale = new Vector3(f, f, 1))
				.EasingLinear(timeOut, scale * 1.1f, 1, f => _textTransform.localScale = new Vector3(f, f, 1))
				.Stop(() => _textTransform.localScale = Vector3.one);
		}

		public void ScalePingAnim(float timeIn, float timeOut, float scale)
		{
			_scalePath?.StopPath();
			_scalePath = CreateNewPath(false).EasingBounceEaseIn(timeIn, 1, scale, f => _textTransform.localScale = new Vector3(f, f, 1))
				.EasingLinear(timeOut, scale, 1, f => _textTransform.localScale = new Vector3(f, f, 1))
				.Stop(() => _textTransform.localScale = Vector3.one);
		}

		public void ColorAnim(float time)
		{
			var start = Color.white;
			_colorPath?.StopPath();
			// The start color is captured when the path begins, so the blend leaves from the
			// current color; the factor rises over 40% of time, holds for 20%, and falls over 40%.
			_colorPath = CreateNewPath(false).Action(() => start = GetColor())
				.EasingCubicEaseOut(time * .4f, 0, 1, f => SetColor(Color.Lerp(start, colorAnim, f))).Wait(time * 0.2f)
				.EasingCircEaseIn(time * .4f, 1, 0, f => SetColor(Color.Lerp(start, colorAnim, f)))
				.Stop(() => SetColor(Color.white));
		}

		public void StopAllAnimations()
		{
			_colorPath?.StopPath();
			_colorPath = null;

			_scalePath?.StopPath();
			_scalePath = null;
		}
	}
}
