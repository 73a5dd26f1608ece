/*
 * Base for visuals that stay on top of a grid object. SetupGridObject chooses the object and snaps
 * to its world position. Whenever the game orientation changes, the position is copied again, once
 * at once and once a frame later.
 */
using System;
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects {
	public class GridObjectFollower : Binder {
		public AGridObject CurrentGridObject { get; protected set; }


		#region FUNCTIONS

		protected override void BindOnStart() {
			base.BindOnStart();
			AutoBind("OnIsVerticalOrientationChanged", OnGameOrientationChanged);
			// Called once at start so a follower already set up before binding is placed
			// correctly.
			OnGameOrientationChanged();
		}

		public virtual void SetupGridObject(AGridObject gridObject) {
			CurrentGridObject = gridObject;

			if (CurrentGridObject) {
				transform.position = CurrentGridObject.transform.position;
			}
		}

		private void OnGameOrientationChanged() {
			if (gameObject.activeSelf == false) {
				return;
			}
			// The second copy after a frame picks up any move of the grid object made later, such
			// as by GridResizer handling the same orientation event.
			Path
				.Action(() => {
					if (CurrentGridObject) {
						transform.position = CurrentGridObject.transform.position;
					}
				})
				.WaitFrame()
				.Action(() => {
					if (CurrentGridObject) {
						transform.position = CurrentGridObject.transform.position;
					}
				});
		}

		#endregion
	}
}
