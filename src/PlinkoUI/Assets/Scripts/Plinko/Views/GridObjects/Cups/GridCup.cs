/*
 * A cup at the bottom of the grid. When a ball lands in it, it applies the cup's multiplier to the
 * ball's bet. It may then raise an event asking followers of this cup to play a particle effect.
 * Changing the multiplier also raises an event so the text follower can redraw it.
 */
using SolreTec.Plinko.Views.Balls;
using TMPro;
using UnityEngine;
using System.Collections.Generic;

namespace SolreTec.Plinko.Views.GridObjects.Cups {
	public class GridCup : AGridObject {
		#region EDITOR

		[SerializeField] private long _cupMultiplier;
		
		[Space]
		[SerializeField] private int _showParticlesIndexOnHit;
		[SerializeField] private bool _increaseParticlesIndexOnBonusBall;
		
		[Space]
		[SerializeField] private ECupColor _color;
		[SerializeField] private List<ACupElement> _elements;
		
		#endregion
		
		public ECupColor Color => _color;


		public int Index;

		/// <summary>
		/// Setting the multiplier broadcasts the new value, so a bound GridCupTopText redraws it.
		/// </summary>
		public long Multiplier {
			get => _cupMultiplier;
			set {
				_cupMultiplier = value;
				UpdateMultiplierText();
			}
		}

		public void UpdateMultiplierText() {
			Model.EventManager.Invoke("OnCupMultiplierUpdated", this, _cupMultiplier);
		}

		public override void Hit(PlinkoBall ball) {
			#region MULTIPLIER

			ball.MultBetOnEnd(_cupMultiplier);					

			#endregion
			
			// A setting of 0 normally shows no particles. Example: setting 1 with the bonus option
			// on and a ball with bonus above 0 gives 2, so particle slot 1 is requested. Setting 0
			// with that option and a bonus ball gives 1, so slot 0 is requested.
			int particlesIndex = _showParticlesIndexOnHit;

			#region BONUS

			if (_increaseParticlesIndexOnBonusBall) {
				if (ball.BallCurrentBonus > 0) {
					particlesIndex++;
				}
			}

			#endregion

			if (particlesIndex <= 0) {
				return;
			}
			
			// The event index is zero-based, hence the minus one.
			Model.EventManager.Invoke("OnCupShowParticles", this, particlesIndex - 1);
		}
	}
}
