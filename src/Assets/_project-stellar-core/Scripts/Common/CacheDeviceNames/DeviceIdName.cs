/*
 * Serializable record pairing a client type and device id with a display name and a timestamp; the
 * cache stores and persists lists of these. CreatedTime holds DateTime.Now converted by
 * ToFileTimeUtc, and both the two-argument constructor and SetName refresh it.
 */
using System;

using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Tools.CacheDeviceNames
{
    [Serializable]
    public class DeviceIdName
    {
        public PClient ClientType;
        public ulong   DeviceId;
        public string  DeviceName;
        public long    CreatedTime;
        
        public DeviceIdName()
        {
        }
        
        public DeviceIdName(PClient client, ulong deviceId)
        {
            ClientType =  client;
            DeviceId =  deviceId;
            CreatedTime = DateTime.Now.ToFileTimeUtc();
        }

        public void SetName(string name)
        {
            DeviceName = name;
            CreatedTime = DateTime.Now.ToFileTimeUtc();
        }

        public override string ToString()
        {
            return $"ClientType: {ClientType}, DeviceId: {DeviceId}, DeviceName: {DeviceName}, CreatedTime: {CreatedTime}";
        }
    }
}
