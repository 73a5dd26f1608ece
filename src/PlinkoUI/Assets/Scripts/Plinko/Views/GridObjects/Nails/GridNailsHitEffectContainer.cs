/*
 * Plays a pooled particle burst on every hit of a nail that is not x2, and returns it to the pool
 * when its play time ends.
 */
using org.ElvoMex.Core;
using SolreTec.ObjectPool;
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects.Nails {
	public class GridNailsHitEffectContainer : Binder {
		#region EDITOR

		[SerializeField] private GridNailHitEffect _nailHitEffect;

		#endregion


		#region FIELDS

		private GameObjectPool<GridNailHitEffect> _hitEffectPool;

		#endregion
		
		
		public GridNailsHitEffectContainer() {
			AddAwake(AwakeThis);
		}

		private void AwakeThis() {
			// The pool is built in Awake, so it exists before the hit event is bound at start.
			_hitEffectPool = new GameObjectPool<GridNailHitEffect>(_nailHitEffect, transform);
			_hitEffectPool.PreloadAsync(10, 10);
		}

		protected override void BindOnStart() {
			base.BindOnStart();
			AutoBind<GridNail>("OnNailHit", OnNailHit);
		}

		private void OnNailHit(GridNail nail) {
			// x2 nails are skipped here; their hits are shown by GridNailDoubleEffect, which also
			// listens to OnNailHit.
			if (nail.IsX2) {
				return;
			}

			GridNailHitEffect hitEffect = _hitEffectPool.Rent();

			// The callback captures this particular effect, so overlapping hits each return their
			// own instance.
			hitEffect.Play(nail, () => _hitEffectPool.Return(hitEffect));
		}
	}
}
