/*
 * Asset mapping each EGameType to a prefab; a fresh asset is seeded with one empty slot per game
 * type, and lookups return the first matching slot's prefab or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Tools;
using UnityEngine;

namespace SolreTec.Common.RenriVio
{
    [CreateAssetMenu(menuName = "ZalmeNo/Common/GamePrefabCollection", fileName = "GPC_")]
    public class GamePrefabCollection : ScriptableObject
    {
        [SerializeField] private List<GamePrefabData> _items;
        
        /// <summary>
        /// Existing entries are never overwritten; seeding only happens when the list is null or
        /// empty.
        /// </summary>
        private void Awake()
        {
            if (_items != null && _items.Count > 0)
            {
                return;
            }
            
            _items = new List<GamePrefabData>();
            foreach (var gameType in Enum.GetValues(typeof(EGameType)))
            {
                _items.Add(new GamePrefabData((EGameType)gameType, null));
            }
        }

        public GameObject GetObject(EGameType type)
        {
            var found = _items.FirstOrDefault(c => c.GameType == type);
            return found?.Prefab;
        }

        private void SetRocketAsDefault()
        {
            var unknown = _items.FirstOrDefault(i => i.GameType == EGameType.Unknown);
            var rocket = _items.FirstOrDefault(i => i.GameType == EGameType.Rocket);
            _items.Remove(unknown);
            // The Unknown entry is rebuilt at index 0 with Rocket's prefab, or null when there is
            // no Rocket entry.
            _items.Insert(0, new GamePrefabData(EGameType.Unknown, rocket?.Prefab));
        }
    }
}
