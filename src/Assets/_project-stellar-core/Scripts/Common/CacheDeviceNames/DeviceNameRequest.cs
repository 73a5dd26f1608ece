/*
 * One pending name lookup: a client type and device id.
 */
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Tools.CacheDeviceNames
{
    public class DeviceNameRequest
    {
        public PClient Client;
        public ulong   Id;
    }
}
