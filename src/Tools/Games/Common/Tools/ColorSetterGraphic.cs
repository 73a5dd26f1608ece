/*
 * Color setter for UI Graphic components. It caches the required Graphic on Awake and reads or
 * writes its color. SetColor returns the assigned color.
 */
using org.ElvoMex.Core;
using UnityEngine;
using UnityEngine.UI;

namespace org.ElvoMex.Tools.Games.Common.Tools
{
	[RequireComponent(typeof(Graphic))]
	public class ColorSetterGraphic : AColorSetter
	{
		private Graphic _graphic;

		private void Awake()
		{
			_graphic = GetComponent<Graphic>();
		}

		public override Color GetColor()
		{
			return _graphic.color;
		}

		public override Color SetColor(Color color)
		{
			return _graphic.color = color;
		}
	}
}
