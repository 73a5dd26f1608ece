/*
 * Shows a cup's multiplier, stored in hundredths, as a decimal number. It redraws whenever the cup
 * it follows broadcasts a new value.
 */
using TMPro;
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects.Cups {
	public class GridCupTopText : GridObjectFollower {
		#region EDITOR

		[SerializeField] private TMP_Text _multiplierText;

		#endregion

		#region FUNCTIONS

		protected override void BindOnStart() {
			base.BindOnStart();
			AutoBind<AGridObject, long>("OnCupMultiplierUpdated", UpdateMultiplierText);
		}

		public void UpdateMultiplierText(AGridObject cup, long cupMultiplier) {
			if (gameObject.activeSelf == false) {
				return;
			}

			if (cup != CurrentGridObject) {
				return;
			}

			// The whole part, in units. Example: 125 gives 1 with 25 hundredths left over.
			var cupMultiplierRemainder = (cupMultiplier / 100);

			var cupMultiplierRemainderTenth = cupMultiplier - (cupMultiplierRemainder * 100);

			// Example: 200 shows "2", and 150 shows "1.5" because 50 is a whole number of tenths.
			if (cupMultiplierRemainderTenth == 0) {
				_multiplierText.text = cupMultiplierRemainder.ToString();
				return;
			}

			if (cupMultiplierRemainderTenth % 10 == 0) {
				_multiplierText.text = $"{cupMultiplierRemainder}.{(cupMultiplierRemainderTenth / 10)}";
				return;
			}
			
			// Two-digit hundredths: 125 shows "1.25", and 5 shows "0.05".
			_multiplierText.text = $"{cupMultiplierRemainder}.{cupMultiplierRemainderTenth:00}";

		}

		#endregion
	}
}
