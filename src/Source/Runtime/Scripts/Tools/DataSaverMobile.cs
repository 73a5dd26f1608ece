/*
 * Stores and reads values as strings in Unity PlayerPrefs, one key per path, serializing objects
 * to JSON through JsonUtilityPro. Every write is followed by PlayerPrefs.Save, so it is flushed at
 * once. Since keys are flat, the directory members do nothing: CombineEndPoint returns the file
 * name as the key, and directories always count as existing.
 */
using System;
using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.Internal
{
    public class DataSaverMobile : IDataSaverModule
    {
        public T Load<T>(string path)
        {
            // A missing key yields an empty string, which skips deserialization and returns
            // default(T), such as null for a class or 0 for an int.
            var json = PlayerPrefs.GetString(path);

            if (!string.IsNullOrEmpty(json))
            {
                try
                {
                    return JsonUtilityPro.Deserialize<T>(json);
                }
                catch (Exception e)
                {
                   // A deserialization failure is logged and also ends in default(T).
                   Log.Error("Fail load from prefs: " + e.Message + "\n" + e.StackTrace);
                }
            }

            return default;
        }
        
        public string LoadString(string path)
        {
            try
            {
                return PlayerPrefs.GetString(path);
            }
            catch (Exception e)
            {
                Log.Error("Fail to read from prefs: " + e.Message + "\n" + e.StackTrace);
                return null; 
            }
        }

        public void Save<T>(T data, string path)
        {
            try
            {
                var json = JsonUtilityPro.Serialize(data);
                PlayerPrefs.SetString(path, json);
                PlayerPrefs.Save();
            }
            catch (Exception e)
            {
                Log.Error("Fail to save to prefs: " + e.Message + "\n" + e.StackTrace);
            }
        }
        
        public void SaveString(string data, string path)
        {
            try
            {
                PlayerPrefs.SetString(path, data);
                PlayerPrefs.Save();
            }
            catch (Exception e)
            {
                Log.Error("Fail to save string to prefs: " + e.Message + "\n" + e.StackTrace);
            }
        }

        public bool IsExists(string path) => PlayerPrefs.HasKey(path);

        public void Remove(string path)
        {
            PlayerPrefs.DeleteKey(path);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// dataPath is ignored, so "saves" plus "a.json" gives the key "a.json".
        /// </summary>
        public string CombineEndPoint(string dataPath, string fileName) => fileName;

        public bool IsExistsDirectory(string path) => true;

        public void CreateDirectory(string path)
        {
        }
    }
}
