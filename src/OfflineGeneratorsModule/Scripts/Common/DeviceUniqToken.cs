/*
 * Derives a stable per-device identifier by hashing Unity's device unique identifier with SHA-256
 * and keeping the leading bytes. The static constructor fills DeviceUniqId on first use of the
 * class, and Init can recompute it.
 */
using UnityEngine;
using Google.Protobuf;
using System;
using System.Security.Cryptography;
using System.Text;

namespace SolreTec.Common.Tools
{
    public class DeviceUniqToken 
    {
        public static ByteString DeviceUniqId;

        static DeviceUniqToken()
        {
            Init();
        }

        public static void Init()
        {
            DeviceUniqId = FromDeviceUniqueIdentifier();
        }
        public static ByteString FromDeviceUniqueIdentifier(int bytesLen = 16) {
            string deviceId = SystemInfo.deviceUniqueIdentifier ?? "";
            byte[] deviceIdBytes = Encoding.UTF8.GetBytes(deviceId);
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] hash = sha256.ComputeHash(deviceIdBytes);
                // SHA-256 gives 32 bytes, so any length of 32 or more returns the whole hash; the
                // default of 16 keeps the first half.
                if (bytesLen >= hash.Length)
                    return ByteString.CopyFrom(hash);

                byte[] truncatedHash = new byte[bytesLen];
                Buffer.BlockCopy(hash, 0, truncatedHash, 0, bytesLen);
                return ByteString.CopyFrom(truncatedHash);
            }
        }
    }
}
