/*
 * Stores data as files under Application.persistentDataPath: objects as JSON through
 * JsonUtilityPro, strings as raw text. Load goes through LoadString and Save through SaveString.
 * These four catch their exceptions, log them and return null, default or nothing, so a missing or
 * unreadable file looks like no data. IsExists, Remove and the directory methods call File and
 * Directory directly and let their exceptions through.
 */
using System;
using System.IO;
using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.Internal
{
    // One file per path; a bare name (a key such as "MuteAllSound") is a file under persistentDataPath.
    public class DataSaverPc : IDataSaverModule
    {
        public T Load<T>(string path)
        {
            var json = LoadString(path);

            // Null or empty text, from a missing file or a failed read, gives default without
            // trying to parse.
            if (!string.IsNullOrEmpty(json))
            {
                try
                {
                    return JsonUtilityPro.Deserialize<T>(json);
                }
                catch (Exception e)
                {
                    Log.Error("Fail load from file: " + e.Message + "\n" + e.StackTrace);
                }
            }

            return default;
        }

        public string LoadString(string path)
        {
            try
            {
                var fullPath = FullPath(path);
                // A missing file returns null rather than raising an error.
                return File.Exists(fullPath) ? File.ReadAllText(fullPath) : null;
            }
            catch (Exception e)
            {
                Log.Error("Fail to read file: " + e.Message + "\n" + e.StackTrace);
                return null;
            }
        }

        public void Save<T>(T data, string path)
        {
            try
            {
                SaveString(JsonUtilityPro.Serialize(data), path);
            }
            catch (Exception e)
            {
                Log.Error("Fail to save to file: " + e.Message + "\n" + e.StackTrace);
            }
        }

        public void SaveString(string data, string path)
        {
            try
            {
                var fullPath = FullPath(path);
                // Creating the file's folder first lets nested paths such as "a/b.json" be written
                // on the first save.
                Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
                File.WriteAllText(fullPath, data);
            }
            catch (Exception e)
            {
                Log.Error("Fail to save string to file: " + e.Message + "\n" + e.StackTrace);
            }
        }

        public bool IsExists(string path) => File.Exists(FullPath(path));

        public void Remove(string path) => File.Delete(FullPath(path));

        /// <summary>
        /// Joins only the two given parts; the other methods add persistentDataPath when they are
        /// given the result.
        /// </summary>
        public string CombineEndPoint(string dataPath, string fileName) => Path.Combine(dataPath, fileName);

        public bool IsExistsDirectory(string path) => Directory.Exists(FullPath(path));

        public void CreateDirectory(string path) => Directory.CreateDirectory(FullPath(path));

        /// <summary>
        /// Path.Combine returns the second part alone when it is rooted, so an absolute path
        /// bypasses persistentDataPath.
        /// </summary>
        private static string FullPath(string path) => Path.Combine(Application.persistentDataPath, path);
    }
}
