/*
 * Inspector-serialised list of game-type and prefab pairs, looked up by the first entry whose type
 * matches and yielding null when none does or its prefab is unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SolreTec.Common.RenriVio
{
    [Serializable]
    public class GamePrefabCollectionData
    {
        [SerializeField] private List<GamePrefabData> _items;
        
        public GameObject GetObject(EGameType type)
        {
            var found = _items.FirstOrDefault(c => c.GameType == type);
            return found?.Prefab;
        }
    }
}
