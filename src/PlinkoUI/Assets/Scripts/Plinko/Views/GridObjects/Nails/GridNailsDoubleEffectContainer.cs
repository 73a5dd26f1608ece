/*
 * Keeps the x2 visuals in sync with nails. While a nail is x2, it has exactly one halo effect and
 * one text. Both are rented from separate pools built from two prefabs of the same type. When the
 * nail stops being x2, both are returned. The two lists record which rented visual belongs to
 * which nail.
 */
using System.Collections.Generic;
using System.Linq;
using SolreTec.ObjectPool;
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects.Nails {
	public class GridNailsDoubleEffectContainer : MonoBehaviour {
		#region EDITOR

		[SerializeField] private GridNailDoubleEffect _nailDoubleEffect;
		[SerializeField] private GridNailDoubleEffect _nailDoubleText;

		#endregion


		#region FIELDS

		/// <summary>
		/// Visuals rented and not yet returned, matched to nails through CurrentGridObject.
		/// </summary>
		private List<GridNailDoubleEffect> _hitEffectList   = new List<GridNailDoubleEffect>();
		private List<GridNailDoubleEffect> _doubleTextList = new List<GridNailDoubleEffect>();

		private GameObjectPool<GridNailDoubleEffect> _hitEffectPool;
		private GameObjectPool<GridNailDoubleEffect> _doubleTextPool;
		private bool                                 _isInited;

		#endregion


		/// <summary>
		/// Pools are built on first use, so the container can be called before its own start.
		/// </summary>
		private void TryInit() {
			if (_isInited) {
				return;
			}

			_hitEffectPool = new GameObjectPool<GridNailDoubleEffect>(_nailDoubleEffect, transform);
			_hitEffectPool.PreloadAsync(5, 5);

			_doubleTextPool = new GameObjectPool<GridNailDoubleEffect>(_nailDoubleText, transform);
			_doubleTextPool.PreloadAsync(5, 5);

			_isInited = true;
		}

		public void UpdateNailX2Status(GridNail nail) {
			TryInit();
			if (nail.IsX2) {
				// The Any checks make repeated calls for a nail that is already x2 add nothing, so
				// each nail keeps one of each visual.
				if (_hitEffectList.Any(x => x.CurrentGridObject == nail) == false) {
					GridNailDoubleEffect hitEffect = _hitEffectPool.Rent();

					hitEffect.SetupGridObject(nail);
					_hitEffectList.Add(hitEffect);
					// Effects are placed first so they draw behind, and texts last so they draw in
					// front.
					hitEffect.transform.SetAsFirstSibling();
				}

				if (_doubleTextList.Any(x => x.CurrentGridObject == nail) == false) {
					GridNailDoubleEffect doubleText = _doubleTextPool.Rent();

					doubleText.SetupGridObject(nail);
					_doubleTextList.Add(doubleText);
					doubleText.transform.SetAsLastSibling();
				}
			}
			else if (nail.IsX2 == false) {
				// A nail that has no visuals makes this a no-op.
				if (_hitEffectList.Any(x => x.CurrentGridObject == nail)) {
					var effect = _hitEffectList.First(x => x.CurrentGridObject == nail);
					_hitEffectList.Remove(effect);
					_hitEffectPool.Return(effect);
				}

				if (_doubleTextList.Any(x => x.CurrentGridObject == nail)) {
					var doubleText = _doubleTextList.First(x => x.CurrentGridObject == nail);
					_doubleTextList.Remove(doubleText);
					_doubleTextPool.Return(doubleText);
				}
			}
		}
	}
}
