/*
 * Reads the machine's network interfaces and returns their non-loopback physical addresses as
 * protobuf ByteStrings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Google.Protobuf;

namespace org.ElvoMex.Tools
{
    public class MacAddressChecker
    {
        // The hardware addresses of the machine's network interfaces, loopback left out.
        public List<ByteString> GetMacAddresses()
        {
            // Interfaces with an empty physical address are skipped, and each remaining byte array
            // is copied into its own ByteString.
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(adapter => adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(adapter => adapter.GetPhysicalAddress().GetAddressBytes())
                .Where(address => address.Length > 0)
                .Select(address => ByteString.CopyFrom(address))
                .ToList();
        }
    }
}
