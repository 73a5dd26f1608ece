/*
 * Drops balls taken from an object pool along paths computed for each bet, and keeps the row of
 * cups in step with the multiplier list held in the model. On awake the pool is built and
 * preloaded. Once bindings start, each "DropNewBall" bet rents a ball, gives it the pathfinder's
 * path for that bet, and returns it to the pool when the ball's completion callback fires.
 * Multiplier changes show, hide and renumber cups by index.
 */
using System;
using org.ElvoMex.Core;
using SolreTec.ObjectPool;
using SolreTec.Plinko.Extension;
using SolreTec.Plinko.Views.Balls;
using SolreTec.Plinko.Views.GridObjects;
using SolreTec.Plinko.Views.GridObjects.Cups;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;
using Cysharp.Threading.Tasks;
using SolreTec.Common.GameComponents.Views;
using SolreTec.Plinko.Views;

namespace SolreTec.Plinko.Gameplay {
    public class GameBallController : Binder {
        [SerializeField] private PlinkoBall _ballWebPrefab;
        [SerializeField] private Transform _ballsParent;
        [Space] [SerializeField] private PlinkoPathfinder _pathfinder;
        
        [SerializeField] private RectTransform _startBallPosition;
        [SerializeField] private AGridObject[] _startNails;
        
        [Space] [SerializeField] private GridCup[] _cups;
        
        private GameObjectPool<PlinkoBall> _ballPool;

        public GameBallController() {
            // Awake work is registered from the constructor, so the pool exists before any drop
            // can be bound.
            AddAwake(AwakeThis);
        }

        private void AwakeThis() {
            _ballPool = new GameObjectPool<PlinkoBall>(_ballWebPrefab, _ballsParent);
            _ballPool.PreloadAsync(5, 5);
        }
        
        protected override void BindOnStart() {
            AutoBind<MwPlinkoBet>("DropNewBall", DropNewBall);
            AutoBind(nameof(OnCupMultsChanged), OnCupMultsChanged);
        }
        
        private void DropNewBall(MwPlinkoBet bet) {
            PlinkoBall ball = _ballPool.Rent();
            ball.BeginDrop(bet, 
                _pathfinder.FindPath(bet),
                _startBallPosition, 
                Quaternion.identity, 
                0, () => {
                // The ball goes back to the pool only through this callback, so a drop that never
                // completes keeps its ball rented.
                _ballPool.Return(ball);
            });
        }
        
        private void OnCupMultsChanged() {
            int[] cupMults = Model.Get<int[]>("CupMults");
            int cupsLen = cupMults.Length;
            
            // Cups past the multiplier count are hidden. For example, 9 cups and 7 multipliers
            // hide cups 7 and 8, and cups 0 to 6 get values and indices.
            for (int i = 0; i < _cups.Length; i++) {
                if (i >= cupsLen) {
                    _cups[i].gameObject.SetActive(false);
                }
                else {
                    _cups[i].gameObject.SetActive(true);
                    _cups[i].Multiplier = cupMults[i];
                    _cups[i].Index = i;
                }
            }
        }
    }
}
