/*
 * Caches device display names per client type, tracks which ids still need a name, and persists
 * named entries to a file. Callers ask GetName; a miss, an empty name or an entry older than 24
 * hours returns null and queues the id in _notFoundDeviceIds. The queue is read through
 * GetRequests or GetNotCachedNames, and UpdateNameId stores the answer and removes the id. Writes
 * go through SaveProcess, which needs a dirty flag and a minimum gap since the last save.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZalmeNo.Internal.Proto.Stellar;
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Internal;
using UnityEngine;

namespace SolreTec.Common.Tools.CacheDeviceNames
{
    public class DeviceNamesCache
    {
        #region Settings

        /// <summary>
        /// Entries whose CreatedTime is older than this many hours count as stale in GetName and
        /// are queued again.
        /// </summary>
        private const double TimeoutCacheHours = 24;
        private const bool   EnableCrypto      = true;
        private const string FileName          = "idnames.cache";
        
        /// <summary>
        /// Время записи файла, что бы не перегружать диск
        /// </summary>
        private const int TimeCacheSaveSec = 5;

        #endregion

        /// <summary>
        /// Named entries per client type and device id; a successful LoadCache replaces the whole
        /// map.
        /// </summary>
        private Dictionary<PClient, Dictionary<ulong, DeviceIdName>>          _modules = new Dictionary<PClient, Dictionary<ulong, DeviceIdName>>();
        /// <summary>
        /// Ids waiting for a name, per client type; AddIdUpdatingName keeps each id once, and
        /// UpdateNameId removes it once a non-empty name arrives.
        /// </summary>
        private readonly Dictionary<PClient, List<ulong>>                     _notFoundDeviceIds = new Dictionary<PClient, List<ulong>>();

        private string   _path;
        private DateTime _timeLastSave;
        private bool     _needSave;
        private bool     _saveLogicEnable;

        private static DeviceNamesCache _instance;
        /// <summary>
        /// Created on first access with saving enabled, so the file is loaded at that moment.
        /// </summary>
        public static DeviceNamesCache Instance => _instance ?? (_instance = new DeviceNamesCache(true));

        /// <summary>
        /// Saving logic only for NOT simple case.
        /// </summary>
        public DeviceNamesCache(bool saveLogicEnable)
        {
            _saveLogicEnable = saveLogicEnable;
            _path            = DataSaver.CombineEndPoint(Cfg.PathInfoFolder, FileName);
            // Starting the timer at construction means no throttled save happens in the first
            // TimeCacheSaveSec seconds.
            _timeLastSave    = DateTime.Now;
            
            if(_saveLogicEnable)
                LoadCache();
        }

        /// <summary>
        /// Flattens the pending queue into one request per id without removing anything; the queue
        /// only shrinks through UpdateNameId.
        /// </summary>
        public List<DeviceNameRequest> GetRequests()
        {
            return _notFoundDeviceIds
                   .SelectMany(kv => kv.Value.Select(id => new DeviceNameRequest {Client = kv.Key, Id = id}))
                   .ToList();
        }

        public string GetName(PClient clientType, ulong deviceId)
        {
            // Creates an empty dictionary for an unseen client type even when the lookup then
            // misses.
            if (!_modules.ContainsKey(clientType))
                _modules.Add(clientType, new Dictionary<ulong, DeviceIdName> ());

            // Запросить имя если нет Id 
            if (!_modules[clientType].ContainsKey (deviceId))
            {
                AddIdUpdatingName (clientType, deviceId);
                return null;
            }
            
            // Запросить имя если оно пустое 
            if (string.IsNullOrEmpty (_modules[clientType][deviceId]?.DeviceName))
            {
                AddIdUpdatingName (clientType, deviceId);
                return null;
            }
            
            // запросить имя если оно устарело 
            if (DateTime.FromFileTimeUtc (_modules[clientType][deviceId].CreatedTime).AddHours(TimeoutCacheHours) < DateTime.UtcNow) 
            {
                AddIdUpdatingName (clientType, deviceId);
                return null;
            }
            
            // Only a hit reaches SaveProcess; the three null-returning paths never trigger a
            // write.
            SaveProcess();
            // Все ОК
            return _modules[clientType][deviceId].DeviceName;
        }

        public void UpdateNameId(PClient clientType, ulong deviceId, string name)
        {
            // An empty name is ignored entirely, so the id stays queued and is requested again.
            if (string.IsNullOrEmpty(name))
                return;

            if (!_notFoundDeviceIds.ContainsKey(clientType))
                _notFoundDeviceIds.Add(clientType, new List<ulong>());
            _notFoundDeviceIds[clientType].Remove(deviceId);

            if (!_modules.ContainsKey(clientType))
                _modules.Add(clientType, new Dictionary<ulong, DeviceIdName>());

            if (!_modules[clientType].ContainsKey(deviceId))
            {
                _modules[clientType][deviceId] = new DeviceIdName()
                {
                    CreatedTime = DateTime.Now.ToFileTimeUtc(),
                    ClientType  = clientType,
                    DeviceId    = deviceId,
                    DeviceName  = name
                };
                _needSave    = true;
            }
            else
            {
                // SetName refreshes CreatedTime even when the name is unchanged, but the entry is
                // marked dirty only when the name differs, so a renewed timestamp alone is not
                // written until another change triggers a save.
                _needSave |= _modules[clientType][deviceId].DeviceName != name;
                _modules[clientType][deviceId].SetName(name);
            }
            
            SaveProcess();
        }

        /// <summary>
        /// Same content as GetRequests, built as the protocol message; null lists are skipped and
        /// the queue is left as it is.
        /// </summary>
        public PDeviceNames GetNotCachedNames()
        {
            var list = new PDeviceNames();
            foreach (var pair in _notFoundDeviceIds)
            {
                if(_notFoundDeviceIds[pair.Key] == null)
                    continue;
                foreach (var id in _notFoundDeviceIds[pair.Key])
                {
                    list.DeviceIds.Add(new PDeviceId()
                    {
                        ClientId = pair.Key,
                        DeviceId = id
                    });
                }
            }

            return list;
        }

        private void SaveProcess()
        {
            // Example: with the last save at t, a change at t+3 s stays dirty and unsaved; the
            // first call after t+5 s writes it. A gap of exactly 5 s still skips.
            if(!_saveLogicEnable || !_needSave || DateTime.Now.Subtract(_timeLastSave).TotalSeconds <= TimeCacheSaveSec)
                return;
            SaveCache();
        }
        
        private void AddIdUpdatingName(PClient clientType, ulong deviceId)
        {
            if (!_notFoundDeviceIds.ContainsKey(clientType))
                _notFoundDeviceIds.Add(clientType, new List<ulong>());
            if(!_notFoundDeviceIds[clientType].Contains(deviceId))
                _notFoundDeviceIds[clientType].Add(deviceId);
        }

        public void LoadCache()
        {
            // A missing file leaves the current map untouched.
            if (!DataSaver.IsExists(_path))
                return;

            try
            {
                var names =
                    DataSaver.Load<List<DeviceIdName>>(_path, EnableCrypto);
                if (names == null)
                    names = new List<DeviceIdName>();

                var modules = new Dictionary<PClient, Dictionary<ulong, DeviceIdName>>();
                foreach (var name in names)
                {
                    if (!modules.ContainsKey(name.ClientType))
                        modules[name.ClientType] = new Dictionary<ulong, DeviceIdName>();
                    // If the file holds the same client and id twice, the later entry wins.
                    modules[name.ClientType][name.DeviceId] = name;
                }

                // The map is swapped only after the whole list is indexed, so a failing load keeps
                // the previous contents. The pending queue is not touched.
                _modules = modules;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        public void SaveCache()
        {
            try
            {
                var cacheList = new List<DeviceIdName>();
                foreach (var pair in _modules)
                {
                    // Entries without a name are never written.
                    cacheList.AddRange(pair.Value.Values.Where(d => !string.IsNullOrEmpty(d.DeviceName)));
                }

                // With nothing to write, the dirty flag and last-save time stay as they were, so
                // the next SaveProcess tries again.
                if (cacheList.Count == 0)
                    return;

                DataSaver.Save(cacheList, _path, EnableCrypto);
                _needSave = false;
                _timeLastSave = DateTime.Now;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}
