/*
 * Follows a grid object and, when it is a cup, takes that cup's colour and applies it to the top
 * visual.
 */
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects.Cups {
	public class GridCupTopView : GridObjectFollower {
		#region EDITOR

		[SerializeField] private ACupElement _topView;
		
		#endregion
		
		#region FIELDS

		private ECupColor _color;

		#endregion

		#region FUNCTIONS

		private void SetupColor(ECupColor color) {
			_color = color;
			_topView.SetColor(color);
		}

		public override void SetupGridObject(AGridObject gridObject) {
			base.SetupGridObject(gridObject);
			// Objects that are not cups are still followed, but the colour stays as it was.
			var cup = gridObject as GridCup;
			if (cup != null) {
				SetupColor(cup.Color);
			}
		}

		#endregion
	}
}
