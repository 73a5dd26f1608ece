/*
 * Scene component driving its own DeviceNamesCache, separate from the shared Instance, with saving
 * on. Every frame it answers each queued request with a name built from Time.time, so ids queued
 * by GetName or GetRandomNames are named on the next Update.
 */
using System;

using ZalmeNo.Internal.Proto.Stellar;

using UnityEngine;

namespace SolreTec.Common.Tools.CacheDeviceNames
{
    public class TestDeviceNamesCache : MonoBehaviour
    {
        private DeviceNamesCache dnc;
        
        private void Start()
        {
            dnc = new DeviceNamesCache(true);
        }

        private void Update()
        {
            var requests = dnc.GetRequests();
            foreach (var request in requests)
            {
                dnc.UpdateNameId(request.Client, request.Id, $"Player{Time.time}");
            }
        }

        public void GetRandomNames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Picks a random PClient value and an id from 0 to int.MaxValue - 1, since the int
                // Random.Range excludes its upper bound.
                dnc.GetName((PClient)Enum.GetValues(typeof(PClient)).GetValue(UnityEngine.Random.Range(0,Enum.GetValues(typeof(PClient)).Length)), (ulong)UnityEngine.Random.Range(0, int.MaxValue));
            }
        }
        
        public void GetName(PClient client, ulong id)
        {
            dnc.GetName(client, id);
        }

        public void SaveCache()
        {
            dnc.SaveCache();
        }

        public void LoadCache()
        {
            dnc.LoadCache();
        }
    }
}
