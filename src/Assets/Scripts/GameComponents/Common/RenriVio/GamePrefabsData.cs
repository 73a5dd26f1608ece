/*
 * Asset holding one game type's prefabs keyed by EGamePrefabType; GamePrefabsHolder selects the
 * asset by GameType, then GetObject returns the first matching prefab or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SolreTec.Common.RenriVio
{
    [CreateAssetMenu(menuName = "ZalmeNo/Common/GamePrefabs", fileName = "GamePrefabs_")]
    public class GamePrefabsData : ScriptableObject
    {
        [SerializeField] private EGameType _gameType;
        [SerializeField] private List<GamePrefabItem> _items;

        public EGameType GameType => _gameType;
        
        /// <summary>
        /// A new or empty asset gets one null slot per EGamePrefabType so each can be filled in the
        /// inspector; filled lists are left alone.
        /// </summary>
        private void Awake()
        {
            if (_items != null && _items.Count > 0)
            {
                return;
            }
            
            _items = new List<GamePrefabItem>();
            foreach (var prefabType in Enum.GetValues(typeof(EGamePrefabType)))
            {
                _items.Add(new GamePrefabItem((EGamePrefabType)prefabType, null));
            }
        }

        public GameObject GetObject(EGamePrefabType type)
        {
            var found = _items.FirstOrDefault(c => c.PrefabType == type);
            return found?.Prefab;
        }
    }
}
