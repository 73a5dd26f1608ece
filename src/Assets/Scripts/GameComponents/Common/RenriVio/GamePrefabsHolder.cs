/*
 * Two-step lookup: picks the first prefab asset whose GameType matches, then asks it for the
 * prefab type; null when no asset matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Tools;
using UnityEngine;

namespace SolreTec.Common.RenriVio
{
    [Serializable]
    public class GamePrefabsHolder
    {
        [SerializeField] private List<GamePrefabsData> _gamePrefabCollections;
        
        public GameObject GetObject(EGameType gameType, EGamePrefabType prefabType)
        {
            var found = _gamePrefabCollections.FirstOrDefault(prefab => prefab.GameType == gameType);
            return found?.GetObject(prefabType);
        }
    }
}
