/*
 * Recolours a cup by swapping the Image sprite for the one listed under the given colour.
 */
using org.ElvoMex.Core.Utils;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

namespace SolreTec.Plinko.Views.GridObjects.Cups {
	public class CupImageSpriteSkinned : ACupElement {
		#region EDITOR

		[SerializeField] private Image _image;

		[SerializeField] private List<CupColorData<Sprite>> _items;

		[SerializeField] private Sprite _defaultSprite;
		#endregion

		public override void SetColor(ECupColor color) {
			// Takes the first entry with a matching colour. When no entry matches, FirstOrDefault
			// yields null and the default sprite is used.
			var sprite = _items.FirstOrDefault(x=> x.Type == color);
			
			if (sprite != null) {
				_image.sprite = sprite.Data;
				return;
			}
			
			_image.sprite = _defaultSprite;
		}
	}
}
