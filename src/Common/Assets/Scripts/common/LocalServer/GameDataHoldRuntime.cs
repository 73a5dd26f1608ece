/*
 * An in-memory keyed store. Saving an existing key overwrites it, and loading a missing key gives
 * the type's default, which is null for classes.
 */
using System.Collections.Generic;

namespace SolreTec.Common.Internal.LocalServer
{
    public class GameDataHoldRuntime<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _data = new Dictionary<TKey, TValue>();

        public void SaveData(TKey key, TValue value)
        {
            _data[key] = value;
        }

        public TValue LoadData(TKey key)
        {
            return _data.TryGetValue(key, out var value) ? value : default;
        }

        public Dictionary<TKey, TValue> LoadAllData()
        {
            // Returns the live dictionary itself, so changes made through it change the store.
            return _data;
        }
    }
}
