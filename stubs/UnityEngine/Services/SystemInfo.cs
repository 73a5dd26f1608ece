// Stand-in for UnityEngine.SystemInfo: a device id that is stable on this machine (a hash of the
// machine name, or UNITY_DEVICE_ID if set) and the names of Unity's headless graphics device.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                var id = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
                if (!string.IsNullOrEmpty(id))
                    return id;
                var hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        public static string graphicsDeviceName => "Null Device";

        public static string graphicsDeviceVendor => "Unity Technologies";
    }
}
