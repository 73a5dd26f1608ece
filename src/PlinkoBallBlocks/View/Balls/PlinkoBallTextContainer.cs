/*
 * Shows a bet label over every dropped ball. When a ball starts dropping, a follower is rented
 * from a pool, and it goes back to the pool once it reports that the ball's flight has ended. The
 * pool is built in Awake from the web prefab and parented to this transform, so the drop handler
 * bound in BindOnStart rents from a pool that is already set up.
 */
using SolreTec.Common.Tools.Indexing;
using SolreTec.ObjectPool;
using UnityEngine;

namespace SolreTec.Plinko.Views.Balls
{
    public class PlinkoBallTextContainer : org.ElvoMex.Core.Binder
    {
        [SerializeField] private PlinkoBallTextFollower _textPrefab;
        [SerializeField] private PlinkoBallTextFollower _textWebPrefab;

        private GameObjectPool<PlinkoBallTextFollower> _ballTextPool;

        public PlinkoBallTextContainer()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            _ballTextPool = new GameObjectPool<PlinkoBallTextFollower>(_textWebPrefab, transform);
            _ballTextPool.PreloadAsync(5, 5);
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            AutoBind<PlinkoBall>("OnBallStartDrop", OnBallStartDrop);
        }

        private void OnBallStartDrop(PlinkoBall ball)
        {
            var ballText = _ballTextPool.Rent();
            // The closure captures the rented instance, so each follower returns itself to the
            // pool when its own ball's flight ends.
            ballText.SetBall(ball, onBallFlyEnd: () =>
            {
                _ballTextPool.Return(ballText);
            });
        }
    }
}
