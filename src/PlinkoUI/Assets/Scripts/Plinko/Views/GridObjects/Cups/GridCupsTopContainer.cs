/*
 * Builds the overlay for each cup: a coloured top view, a particles view and a multiplier text.
 * Each is rented from its own pool and bound to the cup so it follows it. The pools are created
 * lazily on the first SetupCup call, then reused for every later cup.
 */
using SolreTec.ObjectPool;
using UnityEngine;

namespace SolreTec.Plinko.Views.GridObjects.Cups {
	public class GridCupsTopContainer : MonoBehaviour {
		#region EDITOR

		[SerializeField] private GridCupTopView _cupTopView;
		[SerializeField] private GridCupTopParticlesView _cupTopParticlesView;
		[SerializeField] private GridCupTopText _cupTopText;
		
		[Space]
		[SerializeField] private Transform _topViewContainer;
		[SerializeField] private Transform _topTextContainer;
		
		#endregion


		private GameObjectPool<GridCupTopView> _topViewPool;
		private GameObjectPool<GridCupTopParticlesView> _topParticlesPool;
		
		private GameObjectPool<GridCupTopText> _topTextPool;

		private bool _isInited;
		
		
		/// <summary>
		/// Runs once. Top views and particles share the top-view container, while texts go in their
		/// own container.
		/// </summary>
		private void TryInit() {
			if (_isInited) {
				return;
			}
			
			_topViewPool = new GameObjectPool<GridCupTopView>(_cupTopView, _topViewContainer);
			_topViewPool.PreloadAsync(10, 10);

			_topParticlesPool = new GameObjectPool<GridCupTopParticlesView>(_cupTopParticlesView, _topViewContainer);
			_topParticlesPool.PreloadAsync(10, 10);
			
			_topTextPool = new GameObjectPool<GridCupTopText>(_cupTopText, _topTextContainer);
			_topTextPool.PreloadAsync(10, 10);

			_isInited = true;
		}

		public void SetupCup(GridCup cup) {
			TryInit();

			#region VIEW

			// Bound to the cup, the top view takes the cup's colour and position.
			var topView = _topViewPool.Rent();
			topView.SetupGridObject(cup);
			
			// As first sibling it is drawn behind the particles, which are placed last in the same
			// container and so drawn in front.
			topView.transform.SetAsFirstSibling();

			#endregion
			
			#region PARTICLES

			var topParticlesView = _topParticlesPool.Rent();
			topParticlesView.SetupGridObject(cup);
			
			topParticlesView.transform.SetAsLastSibling();

			#endregion
			
			#region TEXT

			// The text gets its value only when the cup broadcasts its multiplier, for example
			// through the Multiplier setter or UpdateMultiplierText.
			var topText = _topTextPool.Rent();
			topText.SetupGridObject(cup);

			#endregion
		}
	}
}
