/*
 * Shows the prefab of one chosen type for whichever game is currently configured, creating each
 * game's instance at most once under a container and afterwards only toggling which cached
 * instance is active.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using UnityEngine;

namespace SolreTec.Common.RenriVio
{
    public class SystemScenesInitializer : Binder
    {
        [SerializeField] private EGamePrefabType _prefabType;
        [SerializeField] private Transform _container;
        [SerializeField] private bool _setOnParentPosition;
        
        private Dictionary<EGameType, GameObject> _stellarObjectsCache = new Dictionary<EGameType, GameObject>();
        
        public SystemScenesInitializer()
        {
            AddStart(StartThis);
        }
        
        /// <summary>
        /// The first call applies the current game straight away; the binding then repeats it on
        /// every CurrentSelectedGame change.
        /// </summary>
        private void StartThis()
        {
            OnCurrentSelectedGameChanged();
            AutoBind(Constants.OnChanged("CurrentSelectedGame"),
                OnCurrentSelectedGameChanged);
        }
        
        private void OnCurrentSelectedGameChanged()
        {
            EnableObject(GlobalModelFields.ClientCfg.ClientGameConfig.GameType);
        }
        
        private void EnableObject(EGameType gameType)
        {
            // A game whose prefab is null is not cached, so it is looked up again on the next
            // change.
            if (!_stellarObjectsCache.ContainsKey(gameType))
            {
                var prefab = GlobalModelFields.ClientCfg.GamePrefabsHolder.GetObject(gameType, _prefabType);
                if (prefab != null)
                {
                    var obj = Instantiate(prefab, _container);
                    _stellarObjectsCache.Add(gameType, obj);
                    if (_setOnParentPosition)
                    {
                        obj.transform.position = _container.position;
                    }
                }    
            }
            
            // Every cached instance except the current game's is hidden, including all of them
            // when the current game has none.
            foreach (var pair in _stellarObjectsCache)
            {
                pair.Value.SetActive(pair.Key == gameType);
            }
        }
    }

}
