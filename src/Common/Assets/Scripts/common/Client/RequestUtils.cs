/*
 * Builds the auth blocks sent to the server. The short one carries the device id and client id;
 * the full one adds the OS, version, player count, screen size and IP.
 */
using System;
using System.Runtime.InteropServices;
using org.ElvoMex.Tools;
using SolreTec.Common.Tools;
using UnityEngine;
using ZalmeNo.Internal.Proto.Stellar;

namespace SolreTec.Common.Internal.Client
{
    public static class RequestUtils
    {
        // The device and client kind only, as pings carry.
        public static PAuth GetShortAuth()
        {
            return new PAuth
            {
                Unique = DeviceUniqToken.DeviceUniqId,
                ClientId = CommonUtils.GetClientId()
            };
        }

        public static PAuth GetDefaultAuth(string ip)
        {
            var auth = GetShortAuth();
            auth.Os = GetOs();
            auth.Version = Cfg.GetCorrectVersion();
            // The field is unsigned, so a negative player count is sent as 0; for example, -1
            // becomes 0 instead of wrapping around.
            auth.Players = (uint) Math.Max(0, GlobalModelFields.PlayersCount);
            auth.ScreenSize = new PVector2 { X = Screen.width, Y = Screen.height };
            // A null ip is sent as an empty string, because protobuf string fields do not accept
            // null.
            auth.Ip = ip ?? "";
            return auth;
        }

        private static POS GetOs()
        {
            // Platforms are checked in this order; any other platform is sent as unspecified.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return POS.PPilotOsWindows;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return POS.PPilotOsMac;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux)) return POS.PPilotOsLinux;
            return POS.PPilotOsUnspecified;
        }
    }
}
