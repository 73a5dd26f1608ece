/*
 * Loads, creates, saves and deletes the device key, which is kept in a settings file under the
 * unique info folder. GetOrGenerateDeviceKey reads it first and generates and saves a new key only
 * when reading yields null.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using org.ElvoMex.Tools.Internal;

namespace SolreTec.Common {
    public static class KeyUtils
    {
        private static string DeviceKeyFilePath => DataSaver.CombineEndPoint(GlobalModelFields.ClientCfg.ClientGameConfig.GetPathInfoFolderUnique(), "settings.device_id");

        public static byte[] GetOrGenerateDeviceKey() {
            var key = GetDeviceKey();
            // Null also comes from a read failure or an empty file; in that case the stored key is
            // overwritten with a new one.
            if (key == null) {
                key = KeyGenUtils.GenerateKey();
                SetDeviceKey(key);
            }
            return key;
        }

        public static byte[] GetDeviceKey() {
            if (!DataSaver.IsExists(DeviceKeyFilePath)) return null;

            byte[] bytes = null;
            try {
                var text = DataSaver.LoadString(DeviceKeyFilePath);
                if (string.IsNullOrEmpty(text)) return null;
                // Dashed text is read as a GUID. The bytes are returned but the file is not
                // rewritten, so it keeps the dashed form until SetDeviceKey runs.
                if (text.Contains("-")) {
                    bytes = Guid.Parse(text).ToByteArray();
                    Log.Debug($"Convert token to new format from {DeviceKeyFilePath}");
                    Log.Debug("LOAD TOKEN");
                    return bytes;
                }

                var bytes2 = KeyGenUtils.StringToByteArray(text);
                Log.Debug($"LOAD TOKEN from {DeviceKeyFilePath}");
                return bytes2;
            }            
            catch (Exception e) {
                Log.Error($"Fail to read token:{e.Message}\n{e.StackTrace}");
                return null;
            }
        }

        public static string SetDeviceKey(byte[] key)
        {
            // Example: bytes 0A FF become "0A-FF" from BitConverter and then "0AFF" once the
            // dashes are removed.
            var devKey = BitConverter.ToString(key).Replace("-", "");
            Log.Debug($"Save token to {DeviceKeyFilePath}");
            DataSaver.SaveString(devKey, DeviceKeyFilePath);
            return devKey;
        }

        public static void RemoveDeviceKey() {
            if (DataSaver.IsExists(DeviceKeyFilePath)) {
                Log.Warn("REMOVE DEVICE KEY");
                DataSaver.Remove(DeviceKeyFilePath);
            }
        }
    }
}
