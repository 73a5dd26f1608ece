/*
 * Color setter for SpriteRenderer components. It caches the required SpriteRenderer on Awake and
 * reads or writes its color. SetColor returns the assigned color.
 */
using UnityEngine;

namespace org.ElvoMex.Tools.Games.Common.Tools
{
	[RequireComponent(typeof(SpriteRenderer))]
	public class ColorSetterSpriteRenderer : AColorSetter
	{
		private SpriteRenderer _spriteRenderer;

		private void Awake()
		{
			_spriteRenderer = GetComponent<SpriteRenderer>();
		}
		
		public override Color GetColor()
		{
			return _spriteRenderer.color;
		}

		public override Color SetColor(Color color)
		{
			return _spriteRenderer.color = color;
		}
	}
}
