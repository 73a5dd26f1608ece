/*
 * During Awake, creates a pool of JackpotStar instances built from _starPrefab and parented under
 * _starsContainer, and keeps it in _starsPool.
 */
using org.ElvoMex.Core;
using SolreTec.ObjectPool;
using UnityEngine;

namespace SolreTec.GameComponents.Jp
{
    public class JackpotStarsContainer : MonoBehaviourTool
    {
        [SerializeField] private JackpotStar _starPrefab;
        [SerializeField] private Transform _starsContainer;

        private GameObjectPool<JackpotStar> _starsPool;

        public JackpotStarsContainer()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            _starsPool = new GameObjectPool<JackpotStar>(_starPrefab, _starsContainer);
        }
    }
}
