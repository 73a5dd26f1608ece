/*
 * Static front for saving and loading that forwards every call to one module, set to DataSaverPc
 * in the static constructor. Load and Save can add an encryption layer around the module.
 */
using System.IO;
using org.ElvoMex.Core;
using UnityEngine;

namespace org.ElvoMex.Tools.Internal
{
    public static class DataSaver
    {
        private static readonly IDataSaverModule Module;

        static DataSaver()
        {
            Module = new DataSaverPc();
        }

        public static T Load<T>(string path, bool decrypt = false)
        {
            // Reads the stored string, decrypts it with CryptoString and deserializes the JSON,
            // reversing the encrypted path of Save.
            if (decrypt)
                return JsonUtilityPro.Deserialize<T>(CryptoString.Decrypt(Module.Load<string>(path)));

            return Module.Load<T>(path);
        }
        public static string LoadString(string path) => Module.LoadString(path);

        public static void Save<T>(T data, string path, bool encrypt = false)
        {
            if (encrypt)
            {
                // The object is turned into JSON and encrypted first, and the resulting string is
                // what the module saves; such data must be loaded with decrypt set to true.
                var dataStr = CryptoString.Encrypt(JsonUtilityPro.Serialize(data));
                Module.Save(dataStr, path);
                return;
            }

            Module.Save(data, path);
        }

        public static void SaveString(string data, string path) => Module.SaveString(data, path);

        public static bool IsExists(string path) => Module.IsExists(path);

        public static void Remove(string path) => Module.Remove(path);

        public static string CombineEndPoint(string dataPath, string fileName) =>
            Module.CombineEndPoint(dataPath, fileName);

        public static bool IsExistsDirectory(string path) => Module.IsExistsDirectory(path);

        public static void CreateDirectory(string path) => Module.CreateDirectory(path);
    }
}
