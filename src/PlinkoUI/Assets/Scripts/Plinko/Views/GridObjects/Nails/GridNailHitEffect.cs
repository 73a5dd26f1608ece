/*
 * One-shot particle burst placed on a nail. It moves to the nail, plays, waits the set duration
 * and then calls back, so the owner can return it to its pool.
 */
using System;
using Coffee.UIExtensions;
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects.Nails {
	public class GridNailHitEffect : GridObjectFollower {
		#region EDITOR

		[SerializeField] private UIParticle _particle;
		[SerializeField] private float      _playDuration = 1f;
		
		#endregion
		
		
		public void Play(GridNail nail, Action onParticlePlayEnd) {
			SetupGridObject(nail);

			// Stopping first means a replay restarts the timing and the earlier pending callback
			// does not run.
			Path.StopPath();
			Path
				.Action(() => _particle.Play())
				.Wait(_playDuration)
				.Action(() => onParticlePlayEnd?.Invoke());
		}
	}
}
