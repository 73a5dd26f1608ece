/*
 * Immutable pair of game type and prefab, serialised by Unity; Clone makes a new pair holding the
 * same prefab reference, not a copy of the prefab.
 */
using System;
using UnityEngine;

namespace SolreTec.Common.RenriVio
{
    [Serializable]
    public class GamePrefabData
    {
        [SerializeField] private EGameType _gameType;
        [SerializeField] private GameObject _prefab;

        public EGameType GameType => _gameType;
        public GameObject Prefab => _prefab;
        
        public GamePrefabData(EGameType gameType, GameObject prefab)
        {
            _gameType = gameType;
            _prefab = prefab;
        }

        public GamePrefabData Clone()
        {
            return new GamePrefabData(_gameType, _prefab);
        }
    }

}
