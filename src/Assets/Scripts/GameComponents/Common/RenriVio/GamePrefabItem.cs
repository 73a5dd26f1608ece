/*
 * Serialised pair of a prefab type and prefab, readable only through properties once set by the
 * inspector or the constructor.
 */
using System;
using UnityEngine;

namespace SolreTec.Common.RenriVio
{
    [Serializable]
    public class GamePrefabItem
    {
        [SerializeField] private EGamePrefabType _prefabType;
        [SerializeField] private GameObject _prefab;
        
        public EGamePrefabType PrefabType => _prefabType;
        public GameObject Prefab => _prefab;
        
        public GamePrefabItem(EGamePrefabType prefabType, GameObject prefab)
        {
            _prefabType = prefabType;
            _prefab = prefab;
        }
    }
}
