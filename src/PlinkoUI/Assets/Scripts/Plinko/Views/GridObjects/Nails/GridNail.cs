/*
 * A nail the ball bounces off. On each hit it plays its animation and raises OnNailHit. An x2 nail
 * also doubles the ball's bet and raises its bonus. Toggling x2 raises OnNailX2Changed, and so
 * does starting as x2, so effect containers can add or remove the x2 visuals.
 */
using SolreTec.Plinko.Views.Balls;
using org.ElvoMex.Tools.Anims.AnimCore;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Plinko.Views.GridObjects.Nails {
	public class GridNail : AGridObject {

		#region EDITOR

		[SerializeField] private Image  _hitImage;
		[SerializeField] private AxAnim _hitAnim;
		[SerializeField] private bool   _isX2;
		[SerializeField] private float  _ballHitDistance = 20.6f;

		#endregion

		public bool IsX2 => _isX2;


		private GridNail() {
			AddStart(UpdateX2DataOnStart);
		}

		private void UpdateX2DataOnStart() {
			if (_isX2) {
				UpdateX2Data();
			}
		}

		public override void Hit(PlinkoBall ball) {
			if (_isX2) {
				ball.MultBet(2);
				ball.IncreaseBonus();
			}

			_hitAnim.Play();

			Model.EventManager.Invoke("OnNailHit", this);
		}

		/// <summary>
		/// Takes a point _ballHitDistance above the hit image's centre and rotates it by the angle
		/// about Z, counterclockwise for positive angles. It then converts the point to world
		/// space. So 0 is the top, and 90 is the left side.
		/// </summary>
		public override Vector3 GetHitPos(float angle) {
			Vector3 localHitPos = new Vector3(0, _ballHitDistance, 0);
			return _hitImage.transform.TransformPoint(Quaternion.AngleAxis(angle, Vector3.forward) * localHitPos);
		}

		private void UpdateX2Data() {
			// With no model yet the event is not raised.
			Model?.EventManager.Invoke("OnNailX2Changed", this);
		}

		public void SetX2(bool isX2) {
			// Setting the same value raises no event.
			if (_isX2 == isX2) {
				return;
			}

			_isX2 = isX2;
			UpdateX2Data();
		}
	}
}
