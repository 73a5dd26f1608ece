/*
 * Plays one of several particle effects above its cup. It does this when the cup raises
 * OnCupShowParticles with a slot index.
 */
using Coffee.UIExtensions;
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects.Cups {
	public class GridCupTopParticlesView : GridObjectFollower {

		#region EDITOR

		[SerializeField] private UIParticle[] _particles;

		#endregion

		#region FUNCTIONS

		protected override void BindOnStart() {
			base.BindOnStart();
			AutoBind<AGridObject, int>("OnCupShowParticles", OnCupShowParticles);
		}

		public void OnCupShowParticles(AGridObject cup, int particlesIndex) {
			if (gameObject.activeSelf == false) {
				return;
			}

			// Every particles view receives every cup's event, so it ignores events for cups other
			// than the one it follows.
			if (cup != CurrentGridObject) {
				return;
			}
			
			// Indexes outside the configured particle array are ignored rather than thrown on.
			if (particlesIndex < 0 || particlesIndex >= _particles.Length) {
				return;
			}
			
			_particles[particlesIndex].Play();
		}

		#endregion

	}
}
