/*
 * An x2 visual that follows a nail and plays its effect animation each time that nail is hit.
 */
using org.ElvoMex.Tools.Anims.AnimCore;
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects.Nails {
	public class GridNailDoubleEffect : GridObjectFollower {
		#region EDITOR

		[SerializeField] private AxAnim _playEffect;

		#endregion


		#region FUNCTIONS

		protected override void BindOnStart() {
			base.BindOnStart();
			AutoBind<GridNail>("OnNailHit", OnNailHit);
		}

		public void OnNailHit(GridNail nail) {
			// Reacts only to hits on the nail it follows.
			if (CurrentGridObject != nail) {
				return;
			}

			_playEffect.Play();
		}

		#endregion
	}
}
